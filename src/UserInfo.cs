using LitJson;

/// <summary>
/// The logged-in user as the phone app (its userBean) or the login API hands it over.
/// </summary>
[System.Serializable]
public class UserInfo : IApiModel
{
    // 用户ID，0表示未登录
    public int UserId;
    // 用户Token
    public string UserToken;
    // 昵称
    public string Nickname;
    // 头像
    public string Avatar;
    // 游戏VIP
    public bool GameVip;
    // VIP到期时间（unix时间戳，秒）
    public long GameVipExpire;
    // 是否已使用兑换码，1为已使用
    public int UseCoupon;

    public void JsonMap(JsonData jsonData)
    {
        this.UserId = JsonDataConverter.GetInt(jsonData, "user_id", 0);
        this.UserToken = JsonDataConverter.GetString(jsonData, "user_token");
        this.Nickname = JsonDataConverter.GetString(jsonData, "nickname");
        this.Avatar = JsonDataConverter.GetString(jsonData, "avatar");
        this.GameVip = JsonDataConverter.GetBool(jsonData, "game_vip");
        this.GameVipExpire = JsonDataConverter.GetInt64(jsonData, "game_vip_expire", 0);
        this.UseCoupon = JsonDataConverter.GetInt(jsonData, "use_coupon", 0);
    }
}
