/*
 * Runs one step of an item queue: checks that a level's unpacked resource folder holds a given
 * file and reports the outcome through OnComplete or OnException. The check and the reset of the
 * level's state both happen synchronously inside Begin, before it returns.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 关卡文件检查：解压后关卡资源目录（PathHelper.GetResourceFilePath）里必须有指定文件（如 "scene_1"）。
/// 不存在时把关卡设回未解压、等待下载并保存配置，下次重新下载解压。
/// </summary>
public class FileExistQueueItem : IQueueItem
{
    public event ItemCompleteHandler OnComplete;
    public event ItemCompleteHandler OnException;

    private LocalLevelResInfo resInfo;
    private bool canSkinException;
    private string fileName;

    /// <param name="resInfo">关卡资源信息</param>
    /// <param name="canSkinException">失败时是否可跳过</param>
    /// <param name="fileName">资源目录下要检查的文件名</param>
    public FileExistQueueItem(LocalLevelResInfo resInfo, bool canSkinException, string fileName)
    {
        this.resInfo = resInfo;
        this.canSkinException = canSkinException;
        this.fileName = fileName;
    }

    public bool CanSkinException
    {
        get { return canSkinException; }
    }

    public void Begin()
    {
        string filePath = PathHelper.GetResourceFilePath(resInfo.GameId, fileName);
        // On a hit only OnComplete fires, with an empty message, and resInfo is left untouched.
        if (File.Exists(filePath))
        {
            if (OnComplete != null)
            {
                OnComplete(this, new MsgEventArgs(""));
            }
            return;
        }

        Debug.Log("FileExistQueueItem " + filePath + " not exists");
        // Both flags change and SaveConfig runs before OnException is raised, and they do so
        // whether or not any listener is attached.
        resInfo.IsUnZiped = false;
        resInfo.DownloadStatus = DownloadStatus.WaitDownload;
        LevelResService.getInstance().SaveConfig();
        if (OnException != null)
        {
            OnException(this, new MsgEventArgs("关卡资源不存在，请重新下载！"));
        }
    }

    /// <summary>
    /// The check runs at once in Begin, so there is nothing to stop.
    /// </summary>
    public void Stop()
    {
    }
}
