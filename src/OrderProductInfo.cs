/*
 * Fills one purchasable product from a JSON object into five string fields.
 */
using System;
using LitJson;

/// <summary>
/// 购买页中的一个商品：缩略图、名称、介绍、价格和价格标签(文本)。
/// </summary>
[Serializable]
public class OrderProductInfo : IApiModel
{
    public string Thumb;//缩略图地址
    public string ProductName;//商品名称
    public string Intro;//介绍
    public string Price;//价格
    public string PriceTag;//价格标签

    /// <summary>
    /// Every field, including Price, is kept as the text the server sent; nothing is parsed into a
    /// number here.
    /// </summary>
    public void JsonMap(JsonData data)
    {
        this.Thumb = JsonDataConverter.GetString(data, "thumb");
        this.ProductName = JsonDataConverter.GetString(data, "product_name");
        this.Intro = JsonDataConverter.GetString(data, "intro");
        this.Price = JsonDataConverter.GetString(data, "price");
        this.PriceTag = JsonDataConverter.GetString(data, "price_tag");
    }
}
