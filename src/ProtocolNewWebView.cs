using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 协议网页：全屏页面，标题栏加关闭按钮，网页在 Android 上由手机端的 X5 WebView 打开，
/// 其他平台用浏览器打开。由 Prefabs/Protocol/ProtocolNewWebView 创建，关闭按钮调用 ClickClose。
/// </summary>
public class ProtocolNewWebView : MonoBehaviour
{
    /// <summary>
    /// 标题
    /// </summary>
    public Text titleText;

    /// <summary>
    /// 网页地址
    /// </summary>
    public string protocolURL;

    /// <summary>
    /// 用户点击关闭后回调
    /// </summary>
    public Action ActionClose;

    /// <summary>
    /// 打开 protocolURL 的网页
    /// </summary>
    public void StartLoadWebView()
    {
        Debug.Log("StartLoadWebView url=" + protocolURL);
        if (Application.platform == RuntimePlatform.Android)
        {
            // The activity must implement ShowX5Webview(String), as for GiftCtl.
            AndroidJavaObject jo = (new AndroidJavaClass("com.unity3d.player.UnityPlayer")).GetStatic<AndroidJavaObject>("currentActivity");
            object[] args = { protocolURL };
            jo.Call("ShowX5Webview", args);
        }
        else
        {
            Application.OpenURL(protocolURL);
        }
    }

    /// <summary>
    /// 点击关闭：回调后销毁整个页面
    /// </summary>
    public void ClickClose()
    {
        if (ActionClose != null)
        {
            ActionClose();
        }
        Destroy(gameObject);
    }
}
