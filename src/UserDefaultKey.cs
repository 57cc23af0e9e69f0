/*
 * Public static strings that name stored entries for user, session, play-time, rest, download and
 * other settings. They are fields and not constants, so any code can reassign one at run time, and
 * every later reader then uses the new key. Prefixes differ between groups, from UserDefault_ to
 * kUserSetting_, so a key's group cannot be told from a single prefix.
 */
using UnityEngine;

/// <summary>
/// Enable4GBgDownload, DownloadAllow4G and Allow4GDownload are three different strings, so a value
/// stored under one is not seen through the others.
/// </summary>
public class UserDefaultKey
{
    // 时间戳
    public  static string TimeSpan = "UserDefault_TimeSpan";

    // 登录类型
    public static string LoginType = "UserDefaultKey_LoginType";
    //允许4G下载
    public static string Enable4GBgDownload = "UserDefaultKey_Enable4GBgDownload";

    // 纬度
    public  static string GPS_Latitude = "UserDefaultKey_GPS_Latitude";
    // 经度
    public  static string GPS_Longitude = "UserDefaultKey_GPS_Longitude";

    // 游戏打开时间
    public static string LaunchTime = "UserDefaultKey_LaunchTime";
    // 最后游戏时间(用于隔天判断)
    public static string LastPlayDay = "UserDefaultKey_LastPlayDay";
    // 累计游戏时长
    public static string TotalPlayTime = "UserDefaultKey_TotalPlayTime";
    // 是否处于休息状态
    public static string InRest = "UserDefaultKey_InRest";
    // 开始休息的时间
    public static string BeginRestTime = "UserDefaultKey_BeginRestTime";
    //当天是否玩了新关卡
    public static string PlayNewLevelDay = "UserDefaultKey_PlayNewLevelDay_";

    // 剩余的休息时间(分钟)
    public static string RestMinute = "UserDefaultKey_RestMinute";
    // 检查商品是否购买成功
    public static string CheckOrder = "UserDefaultKey_CheckOrder";
    
    
    

    //用户ID
    public static string UserId = "kUserDefaultsKey_UserId";
    //用户Token
        public static string UserToken = "kUserDefaultsKey_UserToken";
 
    //昵称 
    public static string Nickname = "kUserDefaultsKey_Nickname";
    //头像 
    public static string Avatar = "kUserDefaultsKey_Avatar";
 
    //游戏VIP
    public static string GameVip = "kUserDefaultsKey_GameVip";
    //VIP到期日期
    public static string GameVipExpire = "kUserDefaultsKey_GameVipExpire";
    //是否游客
    public static string Guest = "kUserDefaultsKey_Guest";
    //性别
    public static string Gender = "kUserDefaultsKey_Gender";
    
    /// <summary>邀请分享链接</summary>
    public static string InviteShareImage = "kUserDefaultsKey_InviteShareImage";
    
    /// <summary>完成任务的天数记录,用于控制每天的任务状态刷新</summary>
    public static string CompleteTaskDay = "kUserDefaultsKey_CompleteTaskDay_Game";

    #region  ------------------------------- xiugai 
    /// <summary>
    /// Every string here must differ from all others in the class, since two fields with the same
    /// text would address the same stored entry.
    /// </summary>
    public  static string IsChinaClient = "UserDefault_IsChinaClient";

    /// <summary>
    /// 如果第一次安装就有网络的话，接受到服务器的当前时间
    /// 如果第一次安装没有网络的情况下，获取客户端的当前时间，
    /// 如果第一次安装没有网络的情况下，第二次下载只能获取到客户端的时间
    ///  注意：只能获取一次，因为是为了取到客户端创建的当前时间，所以获取后要存储起来
    /// </summary>
    public static string FirstInstallTime = "UserDefault_FirstInstallTime";

    /// <summary>
    /// 失败时再次检测购买结果次数
    /// </summary>
    public static string CheckOrderForServer = "UserDefault_CheckOrderForServer";
    #endregion

    #region YinSi
    // 点击了链接或进入过app，不再弹出来
    public static string AlreadyLaunchSchool = "UserDefault_AlreadyLaunchSchool";

    // 允许 4G下载
    public static string DownloadAllow4G = "kUserDefault_Download_Allow4G";

    // 允许4G下载
    public static string Allow4GDownload = "kUserDefault_Allow4GDownload";

    // 需要家长确认下载
    public static string DownloadCheckByParent = "kUserDefault_DownloadCheckByParent";
    #endregion

    //是否跳过新手教学关卡
    public static string PassTeaching = "kUserDefault_PassTeaching";

    // 进入大厅播放背景音乐的index
    public static string BgAudioIndex = "kUserDefault_BgAudioIndex";

    /// <summary>邀请链接</summary>
    public static string InviteUrl = "kUserSetting_InviteUrl";
}
