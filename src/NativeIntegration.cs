/*
 * Declares static extern functions bound with DllImport("__Internal"), so calls resolve against
 * native code linked into the app binary, not a separate library.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class NativeIntegration {
    #region 微信、qq分享
    [DllImport("__Internal")]
    public extern static bool checkWeixinInstall();
    [DllImport("__Internal")]
    public extern static bool checkQQInstall();
    #endregion
    #region 获取唯一设备码
    [DllImport("__Internal")]
    public extern static string getDeviceIdentifier();

    #endregion

    /// <summary>
    /// Both string arguments go to the native side unchanged, and its bool result comes back as is.
    /// </summary>
    [DllImport("__Internal")]
	public extern static bool visitMiniProgram(string miniProgramId, string miniProgramPath);
}
