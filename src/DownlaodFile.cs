/*
 * Every running download has one entry in downloadList, and its handler holds the coroutine and
 * the request so they can be cancelled. A download ends in one of three ways: Download finishes
 * and removes its own entry, StopDownload removes the entry and calls Abort, or OnDestroy aborts
 * all of them. Abort stops the coroutine before it reaches any callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 文件下载器（常驻的 MonoBehaviour 单例，第一次使用时创建）：每个下载地址一个协程，
/// 用 UnityWebRequest 下载，先写入 savePath + ".temp"，完成后替换 savePath，
/// 进度、完成、失败通过 _DownloadHandler 登记的回调报告。同一地址同时只下载一次。
/// </summary>
public class DownlaodFile : MonoBehaviour
{
    /// <summary>
    /// 回调里的模块名（只下载关卡资源包）
    /// </summary>
    private const string ModuleName = "Level";

    private static DownlaodFile instance;

    public static DownlaodFile _Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("DownlaodFile");
                // Keeps the object and its coroutines alive across scene loads; if it were
                // destroyed, OnDestroy would abort every running download.
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DownlaodFile>();
            }
            return instance;
        }
    }

    /// <summary>
    /// 正在下载的任务（下载地址 → 句柄）
    /// </summary>
    private Dictionary<string, _DownloadHandler> downloadList = new Dictionary<string, _DownloadHandler>();

    /// <summary>
    /// 开始下载。地址或保存路径为空、或该地址正在下载时返回 null。
    /// </summary>
    /// <param name="url">下载地址</param>
    /// <param name="savePath">保存路径</param>
    public _DownloadHandler StartDownload(string url, string savePath)
    {
        if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(savePath))
        {
            return null;
        }
        // A second request for a URL that is already downloading gets null, even when its savePath
        // differs.
        if (downloadList.ContainsKey(url))
        {
            return null;
        }
        _DownloadHandler handler = new _DownloadHandler(ModuleName, url, savePath);
        downloadList.Add(url, handler);
        // StartCoroutine runs Download up to its first yield, so handler.Request is already set
        // when the handler is returned.
        handler.Routine = StartCoroutine(Download(handler));
        return handler;
    }

    /// <summary>
    /// 中断下载：取消请求、删除临时文件，不再触发回调。
    /// </summary>
    /// <param name="url">下载地址</param>
    public void StopDownload(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        _DownloadHandler handler;
        if (!downloadList.TryGetValue(url, out handler))
        {
            return;
        }
        // The entry is removed here because the stopped coroutine never reaches its own removal;
        // without this the URL could never be downloaded again.
        downloadList.Remove(url);
        Abort(handler);
    }

    private void OnDestroy()
    {
        foreach (_DownloadHandler handler in downloadList.Values)
        {
            Abort(handler);
        }
        // The dictionary is cleared after the loop, since changing it during foreach throws.
        downloadList.Clear();
    }

    private void Abort(_DownloadHandler handler)
    {
        if (handler.Routine != null)
        {
            StopCoroutine(handler.Routine);
            handler.Routine = null;
        }
        if (handler.Request != null)
        {
            // Disposing a request that is still running aborts the transfer.
            handler.Request.Dispose();
            handler.Request = null;
        }
        // Only the temp file is deleted, so a complete file left at SavePath by an earlier
        // download survives an abort.
        DeleteFile(handler.SavePath + ".temp");
    }

    private IEnumerator Download(_DownloadHandler handler)
    {
        UnityWebRequest request = UnityWebRequest.Get(handler.Url);
        handler.Request = request;
        UnityWebRequestAsyncOperation operation = request.SendWebRequest();
        // 调用方在 StartDownload 返回后才登记回调，所以从下一帧开始报告
        yield return null;
        while (!operation.isDone)
        {
            handler.Progress(operation.progress);
            yield return null;
        }

        handler.Request = null;
        handler.Routine = null;
        _DownloadHandler current;
        // The entry is removed only while it still maps to this handler, which leaves any other
        // handler under the same URL in place.
        if (downloadList.TryGetValue(handler.Url, out current) && current == handler)
        {
            downloadList.Remove(handler.Url);
        }

        // An HTTP error status also counts as failure; the error text is read before Dispose
        // releases the request.
        if (request.isNetworkError || request.isHttpError)
        {
            string error = request.error;
            request.Dispose();
            Debug.Log("DownlaodFile " + handler.Url + " error:" + error);
            handler.Error(error);
            yield break;
        }

        byte[] data = request.downloadHandler.data;
        request.Dispose();
        // A null body becomes an empty array, so an empty file is written instead of WriteAllBytes
        // throwing.
        if (data == null)
        {
            data = new byte[0];
        }

        // 先写入临时文件，写完后再替换正式文件，避免留下不完整的资源包
        string tempPath = handler.SavePath + ".temp";
        try
        {
            string directory = Path.GetDirectoryName(handler.SavePath);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.WriteAllBytes(tempPath, data);
            // File.Move throws when the destination exists, so the old file is deleted first.
            if (File.Exists(handler.SavePath))
            {
                File.Delete(handler.SavePath);
            }
            File.Move(tempPath, handler.SavePath);
        }
        catch (Exception e)
        {
            Debug.Log("DownlaodFile save " + handler.SavePath + " error:" + e.Message);
            DeleteFile(tempPath);
            string diskFullMsg = FileUtil.CheckDiskFullException(e);
            // A non-empty disk-full message from FileUtil replaces the exception text.
            handler.Error(!string.IsNullOrEmpty(diskFullMsg) ? diskFullMsg : e.Message);
            yield break;
        }

        handler.Progress(1f);
        handler.Complete();
    }

    /// <summary>
    /// Failures are logged and swallowed, so Abort and the save error path carry on.
    /// </summary>
    private void DeleteFile(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (Exception e)
        {
            Debug.Log("Delete " + path + " error:" + e.Message);
        }
    }
}
