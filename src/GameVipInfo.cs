using LitJson;

/// <summary>
/// A user's game VIP state as the server reports it after a payment, an exchange code or a status
/// check. Status 1 means the payment went through.
/// </summary>
[System.Serializable]
public class GameVipInfo : IApiModel
{
    public int UserId;
    // 游戏VIP
    public bool GameVip;
    // 支付状态
    public int Status;
    // VIP到期时间（unix时间戳，秒）
    public long VipExpire;

    public void JsonMap(JsonData jsonData)
    {
        this.UserId = JsonDataConverter.GetInt(jsonData, "user_id", 0);
        this.GameVip = JsonDataConverter.GetBool(jsonData, "game_vip");
        this.Status = JsonDataConverter.GetInt(jsonData, "status", 0);
        this.VipExpire = JsonDataConverter.GetInt64(jsonData, "vip_expire", 0);
    }
}
