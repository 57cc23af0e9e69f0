using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// The logged-in user. The one the phone app hands over is kept in PlayerPrefs under the UserDefaultKey
/// keys and read from there on every access, so a user set (or cleared) directly in PlayerPrefs is
/// seen at once and survives a restart. UserId 0 means nobody is logged in; nothing is VIP until the
/// phone app or the server says so.
/// </summary>
public class Membership
{
    // Whether an exchange code was used (UserDefaultKey holds no key for it)
    private const string UseCouponKey = "kUserDefaultsKey_UseCoupon";

    private static Membership instance;

    public static Membership Instance
    {
        get { return GetInstance(); }
    }

    public static Membership GetInstance()
    {
        if (instance == null)
        {
            instance = new Membership();
        }
        return instance;
    }

    public static void DestoryInstance()
    {
        instance = null;
    }

    public bool IsLogin
    {
        get { return UserId > 0; }
    }

    public int UserId
    {
        get { return PlayerPrefs.GetInt(UserDefaultKey.UserId, 0); }
    }

    public string UserToken
    {
        get { return PlayerPrefs.GetString(UserDefaultKey.UserToken, ""); }
    }

    public string Nickname
    {
        get { return PlayerPrefs.GetString(UserDefaultKey.Nickname, ""); }
    }

    public string Avatar
    {
        get { return PlayerPrefs.GetString(UserDefaultKey.Avatar, ""); }
    }

    public bool GameVip
    {
        get { return PlayerPrefs.GetInt(UserDefaultKey.GameVip, 0) == 1; }
    }

    /// <summary>
    /// Unix timestamp in seconds; 0 when unknown.
    /// </summary>
    public long GameVipExpire
    {
        get
        {
            long expire = 0;
            long.TryParse(PlayerPrefs.GetString(UserDefaultKey.GameVipExpire, "0"), out expire);
            return expire;
        }
    }

    /// <summary>
    /// 1 once the user has used an exchange code.
    /// </summary>
    public int UseCoupon
    {
        get { return PlayerPrefs.GetInt(UseCouponKey, 0); }
    }

    public void SetUserInfo(UserInfo userInfo)
    {
        PlayerPrefs.SetInt(UserDefaultKey.UserId, userInfo.UserId);
        PlayerPrefs.SetString(UserDefaultKey.UserToken, userInfo.UserToken);
        PlayerPrefs.SetString(UserDefaultKey.Nickname, userInfo.Nickname);
        PlayerPrefs.SetString(UserDefaultKey.Avatar, userInfo.Avatar);
        PlayerPrefs.SetInt(UserDefaultKey.GameVip, userInfo.GameVip ? 1 : 0);
        PlayerPrefs.SetString(UserDefaultKey.GameVipExpire, userInfo.GameVipExpire.ToString());
        PlayerPrefs.SetInt(UseCouponKey, userInfo.UseCoupon);
    }

    /// <summary>
    /// Stores the VIP flag and expiry the server reported; the caller decides whose it is.
    /// </summary>
    public void SetGameVipInfo(GameVipInfo vipInfo)
    {
        PlayerPrefs.SetInt(UserDefaultKey.GameVip, vipInfo.GameVip ? 1 : 0);
        PlayerPrefs.SetString(UserDefaultKey.GameVipExpire, vipInfo.VipExpire.ToString());
    }

    /// <summary>
    /// Asks the phone app for its user (after a login there, or when a scene opens), as
    /// AndroidMonoBehaviour.SetUserInfo does at start: the reply is the user, or a wrapper holding it
    /// under userBean. A reply without a user leaves the stored one as it is.
    /// </summary>
    public void RefreshUserInfo()
    {
        string jsonUserInfo = "";
        AndroidJavaClass unityJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        if (activity != null)
        {
            jsonUserInfo = activity.Call<string>("getUserInfo");
        }

        if (string.IsNullOrEmpty(jsonUserInfo) || !jsonUserInfo.StartsWith("{") || !jsonUserInfo.EndsWith("}"))
        {
            Debug.Log("RefreshUserInfo: no user from the app");
            return;
        }

        JsonData jsonData = JsonMapper.ToObject(jsonUserInfo);
        JsonData userData = jsonData;
        if (((IDictionary)jsonData).Contains("allow4G"))
        {
            userData = (JsonData)JsonDataConverter.GetValue(jsonData, "userBean");
        }
        if (userData == null)
        {
            Debug.Log("RefreshUserInfo: no user from the app");
            return;
        }

        UserInfo userInfo = new UserInfo();
        userInfo.JsonMap(userData);
        SetUserInfo(userInfo);
    }

    /// <summary>
    /// Logs out: forgets the stored user.
    /// </summary>
    public void Loginout()
    {
        PlayerPrefs.SetInt(UserDefaultKey.UserId, 0);
        PlayerPrefs.SetString(UserDefaultKey.UserToken, "");
        PlayerPrefs.SetString(UserDefaultKey.Nickname, "");
        PlayerPrefs.SetString(UserDefaultKey.Avatar, "");
        PlayerPrefs.SetInt(UserDefaultKey.GameVip, 0);
        PlayerPrefs.SetString(UserDefaultKey.GameVipExpire, "0");
        PlayerPrefs.SetInt(UseCouponKey, 0);
    }
}
