/*
 * Copies six snake_case keys of the checkout response into string fields through
 * JsonDataConverter; the prices are kept as text and nothing here parses them.
 */
using System;
using LitJson;

/// <summary>
/// 购买页的商品信息(v1/game-order/checkout)：季卡、年卡的活动图和各套餐价格(元,文本)。
/// </summary>
[Serializable]
public class CheckoutInfo : IApiModel
{
    public string TempSeasonImage;//季卡图片地址
    public string TempYearImage;//年卡图片地址
    public string GameVipPrice;//会员价格
    public string GameVipPrice1;//1个月
    public string GameVipPrice3;//3个月
    public string GameVipPrice12;//12个月

    public void JsonMap(JsonData data)
    {
        this.TempSeasonImage = JsonDataConverter.GetString(data, "temp_season_image");
        this.TempYearImage = JsonDataConverter.GetString(data, "temp_year_image");
        // game_vip_price is read as its own key; JsonMap neither derives it from nor compares it
        // with the three per-period prices.
        this.GameVipPrice = JsonDataConverter.GetString(data, "game_vip_price");
        this.GameVipPrice1 = JsonDataConverter.GetString(data, "game_vip_price1");
        this.GameVipPrice3 = JsonDataConverter.GetString(data, "game_vip_price3");
        this.GameVipPrice12 = JsonDataConverter.GetString(data, "game_vip_price12");
    }
}
