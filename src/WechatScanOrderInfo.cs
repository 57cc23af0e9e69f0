/*
 * Reads a scan-to-pay order from JSON: the OrderInfo fields first, then the address of the QR
 * image under qr_code_url.
 */
using System;
using LitJson;

/// <summary>
/// 微信扫码支付订单：QrCodeUrl为支付二维码图片的地址。
/// </summary>
[Serializable]
public class WechatScanOrderInfo : OrderInfo
{
    public string QrCodeUrl;

    public override void JsonMap(JsonData data)
    {
        base.JsonMap(data);
        this.QrCodeUrl = JsonDataConverter.GetString(data, "qr_code_url");
    }
}
