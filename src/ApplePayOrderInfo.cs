using System;

/// <summary>
/// 苹果内购订单：支付结果以收据向服务器校验，订单本身只需公共字段。
/// </summary>
[Serializable]
public class ApplePayOrderInfo : OrderInfo
{
}
