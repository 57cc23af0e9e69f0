/*
 * A queue step whose result reaches the queue only through the OnComplete or OnException events.
 * Begin decides right away whether to finish at once or fail on a missing package. Otherwise
 * extraction runs through Loom.RunAsync, and its result is handed back with
 * Loom.QueueOnMainThread, where isStop is checked. UnZipComplete and Fail both call
 * LevelResService.SaveConfig before raising their event, so the saved state already matches by the
 * time the queue hears of it.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 关卡资源解压：在后台线程把下载好的关卡资源包（PathHelper.GetDownloadSavePath(LevelFile)）
/// 解压到关卡目录（PathHelper.GetLevelPath），回到主线程后标记 IsUnZiped、删除资源包并保存配置。
/// 已解压且无需更新时直接完成。资源包缺失或解压失败时删除资源包，把关卡设回等待下载，下次重新下载。
/// </summary>
public class UnZipResQueueItem : IQueueItem
{
    public event ItemCompleteHandler OnComplete;
    public event ItemCompleteHandler OnException;

    private LocalLevelResInfo resInfo;
    /// <summary>
    /// Only stored and exposed through CanSkinException; this class doesn't act on it.
    /// </summary>
    private bool canSkinException;
    /// <summary>
    /// Set by Stop and read in the main-thread callback.
    /// </summary>
    private bool isStop;

    /// <param name="resInfo">关卡资源信息</param>
    /// <param name="canSkinException">失败时是否可跳过</param>
    public UnZipResQueueItem(LocalLevelResInfo resInfo, bool canSkinException)
    {
        this.resInfo = resInfo;
        this.canSkinException = canSkinException;
    }

    public bool CanSkinException
    {
        get { return canSkinException; }
    }

    public void Begin()
    {
        // Cleared so that a restarted item does not drop its new result.
        isStop = false;
        // 已解压过且不需要更新关卡资源
        if (resInfo.IsUnZiped && !resInfo.UpdateLevel)
        {
            ItemComplete();
            return;
        }

        string zipPath = PathHelper.GetDownloadSavePath(resInfo.LevelFile);
        // A null or empty path fails as well; DeleteZip then skips deleting it.
        if (string.IsNullOrEmpty(zipPath) || !File.Exists(zipPath))
        {
            Fail(zipPath, "关卡资源包不存在，请重新下载！");
            return;
        }

        // The level path is computed before the work moves to the background thread.
        string levelPath = PathHelper.GetLevelPath(resInfo.GameId);
        Loom.RunAsync(() =>
        {
            // errMsg staying null means success; errDetail holds the exception text, for the log
            // only.
            string errMsg = null;
            string errDetail = null;
            try
            {
                if (!Directory.Exists(levelPath))
                {
                    Directory.CreateDirectory(levelPath);
                }
                FileUtil.Upzip(zipPath, levelPath);
            }
            catch (Exception e)
            {
                // A disk-full message is preferred over the generic unzip error.
                errMsg = FileUtil.CheckDiskFullException(e);
                if (string.IsNullOrEmpty(errMsg))
                {
                    errMsg = "关卡资源解压失败，请重新下载！";
                }
                errDetail = e.Message;
            }

            Loom.QueueOnMainThread(() =>
            {
                if (errDetail != null)
                {
                    Debug.Log("UnZipResQueueItem " + zipPath + " error:" + errDetail);
                }
                // A stopped item drops the result of an unzip that was already running.
                if (isStop)
                {
                    return;
                }
                if (errMsg != null)
                {
                    Fail(zipPath, errMsg);
                }
                else
                {
                    UnZipComplete(zipPath);
                }
            });
        });
    }

    public void Stop()
    {
        isStop = true;
    }

    private void UnZipComplete(string zipPath)
    {
        resInfo.IsUnZiped = true;
        // Clearing UpdateLevel lets the next Begin take the early completion path.
        resInfo.UpdateLevel = false;
        // 解压后资源包不再需要（LevelResService.CheckVersion 只清理未解压的资源包）
        DeleteZip(zipPath);
        LevelResService.getInstance().SaveConfig();
        ItemComplete();
    }

    private void Fail(string zipPath, string msg)
    {
        // 资源包损坏或缺失：删除后重新下载
        DeleteZip(zipPath);
        resInfo.IsUnZiped = false;
        // WaitDownload sends the level back to be downloaded again.
        resInfo.DownloadStatus = DownloadStatus.WaitDownload;
        LevelResService.getInstance().SaveConfig();
        ItemException(msg);
    }

    private void DeleteZip(string zipPath)
    {
        if (string.IsNullOrEmpty(zipPath))
        {
            return;
        }
        // Delete errors are only logged, so completion or failure still proceeds.
        try
        {
            if (File.Exists(zipPath))
            {
                File.Delete(zipPath);
            }
        }
        catch (Exception e)
        {
            Debug.Log("Delete " + zipPath + " error:" + e.Message);
        }
    }

    private void ItemComplete()
    {
        if (OnComplete != null)
        {
            // A successful completion carries an empty message.
            OnComplete(this, new MsgEventArgs(""));
        }
    }

    private void ItemException(string msg)
    {
        if (OnException != null)
        {
            OnException(this, new MsgEventArgs(msg));
        }
    }
}
