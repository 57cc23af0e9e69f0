/*
 * Queues LocalLevelResInfo items and runs at most five of them at once through DownlaodFile,
 * counting the running ones in queueNum. Add puts items into downloadList and StartDownload fills
 * the free slots. Each completion, error or Stop removes its item, frees a slot and calls
 * DownloadNext to start waiting items. Handler events are matched back to items by GameId. The
 * list and the counter are shared under one static lock, and progress, completion and errors are
 * passed to the public callbacks with the id as a string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;

public class Downloader
{
    private static Downloader _instance = null;
    /// <summary>
    /// Creates the shared instance on first call. The constructor is public, so separate instances
    /// can also exist, each with its own list and counter.
    /// </summary>
    public static Downloader getInstance()
    {
        if (_instance == null)
        {
            _instance = new Downloader();
        }
        return _instance;
    }

    private static object objlock = new object();
    private IList<LocalLevelResInfo> downloadList;
    private readonly static int queueMaxNum = 5; // 最大队列大小
    public Action<string, float> ProgressCallback;
    public Action<string> CompleteCallback;
    public Action<string, string> ErrorCallback;
    private int queueIndex;
    private int queueNum; // 队列总数
    private bool isDownloading;
    public Downloader()
    {
        downloadList = new List<LocalLevelResInfo>();
    }

    public void Add(LocalLevelResInfo itemInfo)
    {
        // An item already in the list is ignored, so it cannot take two entries.
        if (downloadList.Contains(itemInfo))
        {
            return;
        }
        lock (objlock)
        {
            downloadList.Add(itemInfo);
        }
    }

    public void Stop(LocalLevelResInfo itemInfo)
    {
        lock (objlock)
        {
            // The item returns to WaitDownload but is also removed from the list, so it must be
            // added again to download later.
            if (itemInfo.DownloadStatus == DownloadStatus.Downloading ||
                itemInfo.DownloadStatus == DownloadStatus.WaitDownload)
            {
                DownlaodFile._Instance.StopDownload(itemInfo.LevelFile);
                // Only a running item holds a slot; a waiting one never took one.
                if (itemInfo.DownloadStatus == DownloadStatus.Downloading)
                {
                    queueNum--;
                }
                itemInfo.DownloadStatus = DownloadStatus.WaitDownload;
                downloadList.Remove(itemInfo);
                DownloadNext();
            }
        }
    }

    public void StartDownload()
    {
        if (isDownloading)
        {
            return;
        }
        // isDownloading stays true until DownloadNext finds the list empty, so later calls return
        // at once. Items added meanwhile are started by later DownloadNext calls.
        isDownloading = true;
        queueNum = 0;
        lock (objlock)
        {
            for (int i = 0; i < downloadList.Count; i++)
            {
                if (queueNum >= queueMaxNum)
                {
                    // Once five slots are taken, the remaining items stay in WaitDownload for
                    // DownloadNext to start.
                    return;
                }
                LocalLevelResInfo itemInfo = downloadList[i];
                if (itemInfo.DownloadStatus == DownloadStatus.WaitDownload)
                {
                    Download(itemInfo);
                }
            }
        }
    }

    private void Download(LocalLevelResInfo itemInfo)
    {
        string savePath = PathHelper.GetDownloadSavePath(itemInfo.LevelFile);
        _DownloadHandler handler = DownlaodFile._Instance.StartDownload(itemInfo.LevelFile, savePath);
        if (handler == null)
        {
            // A null handler leaves the item in WaitDownload without taking a slot, so the next
            // DownloadNext pass tries it again.
            return;
        }
        handler.RegisteProgressBack(Progress);
        handler.RegisteCompleteBack(Complete);
        handler.RegisteErrorBack(Error);
        itemInfo.DownloadStatus = DownloadStatus.Downloading;
        // ItemId is the id the handler passes back to Progress, Complete and Error, which look the
        // item up by GameId.
        handler.ItemId = itemInfo.GameId;
        queueNum++;
    }

    private void Progress(string moduleName, int itemId, float progress)
    {
        if (ProgressCallback != null)
        {
            ProgressCallback(itemId.ToString(), progress);
        }
    }

    private void Error(string moduleName, int itemId, string error)
    {
        queueNum--;
        string _itemId = itemId.ToString();
        // 先检查删除数据 再回调用户数据
        lock (objlock)
        {
            int gameId = DataConverter.ToInt(_itemId, 0);
            for (int i = 0; i < downloadList.Count; i++)
            {
                if (downloadList[i].GameId == gameId)
                {
                    downloadList[i].DownloadStatus = DownloadStatus.WaitDownload;
                    // 从下载缓冲列表队列移除
                    downloadList.Remove(downloadList[i]);
                    break;
                }
            }
            DownloadNext();
        }
        // The callback runs after the lock is released, so the item is already out of the list
        // when the caller hears of it.
        if (ErrorCallback != null)
        {
            ErrorCallback(_itemId, error);
        }

    }

    private void Complete(string moduleName, int itemId, string path)
    {
        queueNum--;
        string _itemId = itemId.ToString();
        // 先检查删除数据 再回调用户数据
        lock (objlock)
        {
            int gameId = DataConverter.ToInt(_itemId, 0);
            for (int i = 0; i < downloadList.Count; i++)
            {
                if (downloadList[i].GameId == gameId)
                {
                    // WaitVerify marks the file as downloaded but not yet checked. Removing the
                    // item ends this class's tracking of it.
                    downloadList[i].DownloadStatus = DownloadStatus.WaitVerify;
                    // 从下载缓冲列表队列移除
                    downloadList.Remove(downloadList[i]);
                    break;
                }
            }
            DownloadNext();
        }

        if (CompleteCallback != null)
        {
            CompleteCallback(_itemId);
        }
    }

    // 当前下载列表下载完毕 开始下载下一个
    private void DownloadNext()
    {
        // An empty list is the only place where isDownloading is reset, which lets StartDownload
        // run again.
        if (downloadList.Count == 0)
        {
            isDownloading = false;
            return;
        }
        for (int i = 0; i < downloadList.Count; i++)
        {
            if (queueNum >= queueMaxNum)
            {
                break;
            }
            LocalLevelResInfo itemInfo = downloadList[i];
            // Items already running are skipped, so only waiting items take the freed slots.
            if (itemInfo.DownloadStatus == DownloadStatus.WaitDownload)
            {
                Download(itemInfo);
            }
        }
    }
}
