/*
 * Holds an order created on the server, filled from JSON by JsonMap; JsonMap is virtual so a
 * payment-specific order can map its own extra fields on top.
 */
using System;
using LitJson;

/// <summary>
/// 创建订单(v1/game-order/create)返回的订单，各支付方式的订单在此基础上加上自己的支付参数。
/// </summary>
[Serializable]
public class OrderInfo : IApiModel
{
    public string OrderId;//订单号
    public int UserId;//用户id
    public float Amount;//金额(元)
    public string paymentName;//支付方式: wechat, ali, apple

    public virtual void JsonMap(JsonData data)
    {
        this.OrderId = JsonDataConverter.GetString(data, "order_id");
        this.UserId = JsonDataConverter.GetInt(data, "user_id", 0);
        // Amount is read as a float, 0 when the key is absent.
        this.Amount = JsonDataConverter.GetFloat(data, "amount", 0f);
        this.paymentName = JsonDataConverter.GetString(data, "payment_name");
    }
}
