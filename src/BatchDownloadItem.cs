/*
 * Downloads one resource package as a coroutine on GameManager and reports progress through
 * ActionProgress while the request runs. It writes the body to a .temp file and then moves that
 * file over SavePath. On success it marks the resource downloaded and not yet unzipped, saves the
 * config and raises OnComplete. On failure it sets the resource back to WaitDownload and raises
 * OnException. Stop aborts the request and removes the temp file, and after Stop no event is
 * raised.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace DORSAVIK
{
    /// <summary>
    /// 批量下载任务：下载资源包 resInfo.LevelFile 到 resInfo.SavePath（先写 .temp 临时文件，完成后替换）。
    /// 下载完成后记录本地版本并标记为未解压，通过 ActionSaveConfig 保存配置。
    /// </summary>
    public class BatchDownloadItem : IBatchDownloadItem
    {
        public event BatchItemHandler OnComplete;
        public event BatchItemHandler OnException;

        /// <summary>
        /// 保存配置（资源状态改变后调用）
        /// </summary>
        public Action ActionSaveConfig;
        /// <summary>
        /// 下载进度：模块名, 资源id(LevelId), 标识, 进度(0-1), 已下载字节, 总字节
        /// </summary>
        public Action<string, int, string, float, int, int> ActionProgress;
        /// <summary>
        /// 下载标识，随进度一起返回
        /// </summary>
        public string Identify;

        /// <summary>
        /// Read by the queue through CanSkinException: when true, a failure moves on to the next
        /// item instead of ending the whole run.
        /// </summary>
        private bool canSkinException;
        private UnityWebRequest request;
        private Coroutine coroutine;
        /// <summary>
        /// Set by Stop and checked once the transfer ends, so a stopped download neither writes the
        /// file nor raises events.
        /// </summary>
        private bool isStop;

        public BatchDownloadItem(ResInfo resInfo, bool canSkinException)
        {
            this.resInfo = resInfo;
            this.canSkinException = canSkinException;
        }

        public bool CanSkinException
        {
            get { return canSkinException; }
        }

        public BatchItemType ItemType
        {
            get { return BatchItemType.Download; }
        }

        public ResInfo resInfo { get; set; }

        public void Begin()
        {
            isStop = false;
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                // With no network the item fails at once, without changing DownloadStatus or
                // saving the config, unlike Fail.
                ItemException(AppConst.NoNetworkAlertMsg);
                return;
            }
            // This class is not a MonoBehaviour, so the coroutine runs on GameManager.Instance,
            // and the handle is kept so Stop can end it.
            coroutine = GameManager.Instance.StartCoroutine(Download());
        }

        public void Stop()
        {
            if (isStop)
            {
                return;
            }
            isStop = true;
            if (coroutine != null)
            {
                if (GameManager.Instance != null)
                {
                    GameManager.Instance.StopCoroutine(coroutine);
                }
                coroutine = null;
            }
            if (request != null)
            {
                // Disposing a request that is still running aborts the transfer.
                request.Dispose();
                request = null;
                DeleteTempFile();
                // Only a transfer still in progress goes back to WaitDownload, so it can be queued
                // again later.
                if (resInfo.DownloadStatus == DownloadStatus.Downloading)
                {
                    resInfo.DownloadStatus = DownloadStatus.WaitDownload;
                }
            }
        }

        public void SaveConfig()
        {
            if (ActionSaveConfig != null)
            {
                ActionSaveConfig();
            }
        }

        private IEnumerator Download()
        {
            // The expected size drives the progress byte counts: progress 0.25 with SizeByte
            // 4000000 reports 1000000 of 4000000 bytes.
            int totalLength = (int)resInfo.SizeByte;
            resInfo.DownloadStatus = DownloadStatus.Downloading;

            request = UnityWebRequest.Get(resInfo.LevelFile);
            UnityWebRequestAsyncOperation operation = request.SendWebRequest();
            while (!operation.isDone)
            {
                float progress = operation.progress;
                Progress(progress, (int)(progress * totalLength), totalLength);
                yield return null;
            }
            coroutine = null;
            // Guards against a Stop that disposed and cleared the request while the transfer was
            // running; nothing is reported then.
            if (isStop || request == null)
            {
                yield break;
            }

            UnityWebRequest www = request;
            // The field is cleared before the request is disposed, so a later Stop neither
            // disposes it again nor deletes the finished file's temp copy.
            request = null;
            if (www.isNetworkError)
            {
                Debug.Log("BatchDownloadItem " + resInfo.LevelFile + " error:" + www.error);
                www.Dispose();
                // A network error reports the no-network message, while an HTTP error reports a
                // retry message naming the item; both go through Fail, which resets the status and
                // saves the config.
                Fail(AppConst.NoNetworkAlertMsg);
                yield break;
            }
            if (www.isHttpError)
            {
                Debug.Log("BatchDownloadItem " + resInfo.LevelFile + " error:" + www.error);
                www.Dispose();
                Fail(resInfo.GetItemName() + "下载失败，请稍后重试！");
                yield break;
            }

            byte[] data = www.downloadHandler.data;
            www.Dispose();
            if (data == null)
            {
                // An empty body is written as a zero-length file instead of failing.
                data = new byte[0];
            }

            // 先写入临时文件，写完后再替换正式文件，避免留下不完整的资源包
            string tempPath = resInfo.SavePath + ".temp";
            try
            {
                string directory = Path.GetDirectoryName(resInfo.SavePath);
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                File.WriteAllBytes(tempPath, data);
                // File.Move throws when the target exists, so the old package is deleted first.
                if (File.Exists(resInfo.SavePath))
                {
                    File.Delete(resInfo.SavePath);
                }
                File.Move(tempPath, resInfo.SavePath);
            }
            catch (Exception e)
            {
                Debug.Log("BatchDownloadItem save " + resInfo.SavePath + " error:" + e.Message);
                DeleteTempFile();
                string diskFullMsg = FileUtil.CheckDiskFullException(e);
                // The disk-full text from CheckDiskFullException, when not empty, replaces the
                // generic save-failed message.
                Fail(!string.IsNullOrEmpty(diskFullMsg) ? diskFullMsg : resInfo.GetItemName() + "保存失败，请稍后重试！");
                yield break;
            }

            // The last report uses the real byte count, and uses it as the total as well when
            // SizeByte was 0 or less.
            Progress(1f, data.Length, totalLength > 0 ? totalLength : data.Length);

            resInfo.DownloadStatus = DownloadStatus.DownloadComplete;
            // Recording the server version as the local one marks this version as present on disk.
            resInfo.LocalVersion = resInfo.Version;
            // 新的资源包需要重新解压
            resInfo.IsUnZiped = false;
            // The config is saved before OnComplete, because OnComplete starts the queue's next
            // item.
            SaveConfig();
            ItemComplete();
        }

        private void Progress(float progress, int downloadLength, int totalLength)
        {
            if (ActionProgress != null)
            {
                ActionProgress(resInfo.ModuleName, resInfo.LevelId, Identify, progress, downloadLength, totalLength);
            }
        }

        private void DeleteTempFile()
        {
            string tempPath = resInfo.SavePath + ".temp";
            try
            {
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }
            }
            catch (Exception e)
            {
                Debug.Log("Delete " + tempPath + " error:" + e.Message);
            }
        }

        private void Fail(string msg)
        {
            resInfo.DownloadStatus = DownloadStatus.WaitDownload;
            SaveConfig();
            ItemException(msg);
        }

        private void ItemComplete()
        {
            if (OnComplete != null)
            {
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
}
