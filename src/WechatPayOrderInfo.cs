/*
 * Reads a WeChat app-pay order from JSON: first the shared OrderInfo fields, then the seven client
 * parameters, each stored as a string under WeChat's own lowercase key.
 */
using System;
using LitJson;

/// <summary>
/// 微信APP支付订单：调起微信支付所需的参数，键名与微信的参数名相同。
/// </summary>
[Serializable]
public class WechatPayOrderInfo : OrderInfo
{
    public string AppId;
    public string PartnerId;//商户号
    public string PrepayId;//预支付交易会话id
    public string Package;//扩展字段,固定为Sign=WXPay
    public string Noncestr;//随机字符串
    /// <summary>
    /// This is a string rather than a number, so the value is passed on exactly as received.
    /// </summary>
    public string Timestamp;//时间戳(秒)
    public string Sign;//签名

    /// <summary>
    /// This overrides OrderInfo.JsonMap, so one call through an OrderInfo reference fills both the
    /// shared fields and the WeChat ones.
    /// </summary>
    public override void JsonMap(JsonData data)
    {
        base.JsonMap(data);
        this.AppId = JsonDataConverter.GetString(data, "appid");
        this.PartnerId = JsonDataConverter.GetString(data, "partnerid");
        this.PrepayId = JsonDataConverter.GetString(data, "prepayid");
        this.Package = JsonDataConverter.GetString(data, "package");
        this.Noncestr = JsonDataConverter.GetString(data, "noncestr");
        this.Timestamp = JsonDataConverter.GetString(data, "timestamp");
        this.Sign = JsonDataConverter.GetString(data, "sign");
    }
}
