/// <summary>
///  提供全局变量，方面调用
/// </summary>
public class GlobalConst
{
    //外网
    public static string ApiHost = "";

    //服务器连接地址 file://
    public static string FileProtocol = @"file:///";
    /// <summary>
    /// The prefix LoadFile puts before paths outside streamingAssetsPath.
    /// </summary>
    public static string FileProtocolAndroid = @"file://";
}
