/*
 * Holds one download's URL, save path, request and coroutine for the downloader, and relays
 * progress, completion and failure to at most one callback of each kind, tagged with the module
 * name and ItemId. Registering a callback again replaces the earlier one, and an event that
 * arrives with no callback registered is dropped.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 一个下载任务的句柄（DownlaodFile.StartDownload 返回）：登记进度、完成、失败回调，
/// ItemId 随每个回调一起返回。回调都在主线程、StartDownload 返回之后的帧里触发。
/// </summary>
public class _DownloadHandler
{
    /// <summary>
    /// 调用方的项目id（关卡id），随回调返回
    /// </summary>
    public int ItemId;

    internal string Url;
    internal string SavePath;
    /// <summary>
    /// Nothing in this class sets Request or Routine; they stay null until the downloader assigns
    /// them.
    /// </summary>
    internal UnityWebRequest Request;
    internal Coroutine Routine;

    /// <summary>
    /// Fixed at construction and passed as the first argument of every callback, so one listener
    /// can tell apart the downloads of several modules.
    /// </summary>
    private string moduleName;
    private Action<string, int, float> progressBack;
    private Action<string, int, string> completeBack;
    private Action<string, int, string> errorBack;

    internal _DownloadHandler(string moduleName, string url, string savePath)
    {
        this.moduleName = moduleName;
        this.Url = url;
        this.SavePath = savePath;
    }

    /// <summary>
    /// 进度回调：模块名, ItemId, 进度(0-1)
    /// </summary>
    public void RegisteProgressBack(Action<string, int, float> callback)
    {
        progressBack = callback;
    }

    /// <summary>
    /// 完成回调：模块名, ItemId, 保存路径
    /// </summary>
    public void RegisteCompleteBack(Action<string, int, string> callback)
    {
        completeBack = callback;
    }

    /// <summary>
    /// 失败回调：模块名, ItemId, 错误信息
    /// </summary>
    public void RegisteErrorBack(Action<string, int, string> callback)
    {
        errorBack = callback;
    }

    internal void Progress(float progress)
    {
        if (progressBack != null)
        {
            // ItemId is read when the callback fires, not when it was registered, so changing it
            // later changes what the following callbacks report.
            progressBack(moduleName, ItemId, progress);
        }
    }

    internal void Complete()
    {
        if (completeBack != null)
        {
            // Reports the save path given to the constructor; nothing here checks that the file
            // was actually written.
            completeBack(moduleName, ItemId, SavePath);
        }
    }

    internal void Error(string error)
    {
        if (errorBack != null)
        {
            errorBack(moduleName, ItemId, error);
        }
    }
}
