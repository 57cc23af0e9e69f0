/*
 * Reads the order fields shared with other orders through OrderInfo first, then the order string
 * under "alipay".
 */
using System;
using LitJson;

/// <summary>
/// 支付宝订单：Alipay为交给支付宝SDK的订单字符串。
/// </summary>
[Serializable]
public class AliPayOrderInfo : OrderInfo
{
    public string Alipay;

    public override void JsonMap(JsonData data)
    {
        base.JsonMap(data);
        this.Alipay = JsonDataConverter.GetString(data, "alipay");
    }
}
