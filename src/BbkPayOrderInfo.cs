using System;

/// <summary>
/// 步步高家长管理APP代付订单：服务器把支付推送到家长端，客户端只需订单号去查询支付结果。
/// </summary>
[Serializable]
public class BbkPayOrderInfo : OrderInfo
{
}
