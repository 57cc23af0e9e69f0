/*
 * Static configuration read across the app: service hosts, app credentials, per-platform channel
 * ids and tags, file URL prefixes and a no-network message. Every value is a public static field
 * that is not readonly, so any code can change it at run time.
 */
using System;

public class AppConst
{
    public static string ApiHost = "https://api.example/";
    public static string ApiEnglishHost = "https://english-api.example/";
    public static int ApplicationId = 2;
    public static string CommonHost = "https://app-center.example/api/";
    public static string AppId = "YOUR_APP_ID";
    public static string CommonSecret = "YOUR_COMMON_SECRET";
	public static string DeviceBrand="";

    public static int channel_id_iPhone = 1;
    public static int channel_id_iPad = 1;
    public static string ChannelTag_iPhone = "YOUR_CHANNEL_TAG";
    public static string ChannelTag_iPad = "YOUR_CHANNEL_TAG";

    public static int channel_id_Android = 2;
    public static string ChannelTag_Android = "YOUR_CHANNEL_TAG";


    public static string FileProtocol = "file:///";
    /// <summary>
    /// ApplicationUtil.AddFileProtocol puts this prefix on any path outside the streaming assets
    /// folder.
    /// </summary>
    public static string FileProtocolAndroid = "file://";

    public static int Channel_HuaWei_Actived = 0;
    public static int Channel_BubuGao_Actived = 0;
    public static int Channel_Robot_Actived = 0;


    public static string NoNetworkAlertMsg = "网络不好，请联系家长。";
    public static string TestMobile = "13900000000";
    public static bool IsUpLoadException = true;
}
