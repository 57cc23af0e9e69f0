/*
 * Unzips a downloaded package on a worker thread through Loom.RunAsync, then returns to the main
 * thread through Loom.QueueOnMainThread to record the result. Success marks the resource unzipped,
 * clears UpdateLevel, deletes the package, saves the config and raises OnComplete. Failure deletes
 * the package, sets the resource back to WaitDownload, saves the config and raises OnException, so
 * the next run downloads it again. Stop only drops the result that arrives later.
 */
using System;
using System.IO;
using UnityEngine;

namespace DORSAVIK
{
    /// <summary>
    /// 批量解压任务：在后台线程用 FileUtil.Upzip 把资源包解压到指定目录，完成后回到主线程
    /// 标记 IsUnZiped、删除已解压的资源包并保存配置。已解压且无需更新时跳过。
    /// 解压失败时删除资源包并把资源设回等待下载，下次重新下载。
    /// </summary>
    public class BatchUnZipItem : IBatchDownloadItem
    {
        public event BatchItemHandler OnComplete;
        public event BatchItemHandler OnException;

        /// <summary>
        /// 保存配置（资源状态改变后调用）
        /// </summary>
        public Action ActionSaveConfig;

        private bool canSkinException;
        private string zipPath;
        private string unZipPath;
        /// <summary>
        /// Checked on the main thread when the worker's result arrives; it is reset by Begin.
        /// </summary>
        private bool isStop;

        /// <param name="resInfo">资源信息</param>
        /// <param name="canSkinException">失败时是否可跳过</param>
        /// <param name="zipPath">资源包文件</param>
        /// <param name="unZipPath">解压目录</param>
        public BatchUnZipItem(ResInfo resInfo, bool canSkinException, string zipPath, string unZipPath)
        {
            this.resInfo = resInfo;
            this.canSkinException = canSkinException;
            this.zipPath = zipPath;
            this.unZipPath = unZipPath;
        }

        public bool CanSkinException
        {
            get { return canSkinException; }
        }

        public BatchItemType ItemType
        {
            get { return BatchItemType.UnZip; }
        }

        public ResInfo resInfo { get; set; }

        public void Begin()
        {
            isStop = false;
            // 已解压过且不需要更新资源
            if (resInfo.IsUnZiped && !resInfo.UpdateLevel)
            {
                // The skip completes synchronously inside Begin, which is why the queue subscribes
                // before calling Begin.
                ItemComplete();
                return;
            }
            if (!File.Exists(zipPath))
            {
                // A missing package fails right away, and the resource goes back to waiting for
                // download.
                Fail(resInfo.GetItemName() + "资源包不存在，请重新下载！");
                return;
            }

            string zip = zipPath;
            string dir = unZipPath;
            // Everything inside this lambda runs on a worker thread; resInfo is only read here,
            // and all state changes wait for the main-thread callback.
            Loom.RunAsync(() =>
            {
                string errMsg = null;
                try
                {
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    FileUtil.Upzip(zip, dir);
                }
                catch (Exception e)
                {
                    // A disk-full message from CheckDiskFullException is preferred; otherwise a
                    // generic unzip-failed message naming the item is used.
                    errMsg = FileUtil.CheckDiskFullException(e);
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        errMsg = resInfo.GetItemName() + "解压失败，请重新下载！";
                    }
                    Debug.Log("BatchUnZipItem " + zip + " error:" + e.Message);
                }

                // Events and resInfo updates are sent back to the main thread, where the queue and
                // the config saving run.
                Loom.QueueOnMainThread(() =>
                {
                    if (isStop)
                    {
                        // A stopped item leaves resInfo and the package as they are, even if files
                        // were already extracted.
                        return;
                    }
                    if (errMsg != null)
                    {
                        Fail(errMsg);
                    }
                    else
                    {
                        UnZipComplete();
                    }
                });
            });
        }

        /// <summary>
        /// The unzip running on the worker thread cannot be cut short; its result is dropped.
        /// </summary>
        public void Stop()
        {
            isStop = true;
        }

        public void SaveConfig()
        {
            if (ActionSaveConfig != null)
            {
                ActionSaveConfig();
            }
        }

        private void UnZipComplete()
        {
            resInfo.IsUnZiped = true;
            // With UpdateLevel cleared and IsUnZiped set, the next Begin skips the unzip.
            resInfo.UpdateLevel = false;
            // 解压完成后资源包不再需要
            DeleteZip();
            SaveConfig();
            ItemComplete();
        }

        private void Fail(string msg)
        {
            // 资源包损坏或缺失：删除后重新下载
            DeleteZip();
            resInfo.IsUnZiped = false;
            resInfo.DownloadStatus = DownloadStatus.WaitDownload;
            SaveConfig();
            ItemException(msg);
        }

        private void DeleteZip()
        {
            try
            {
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }
            }
            catch (Exception e)
            {
                // A failed delete is only logged, so completing or failing does not depend on it.
                Debug.Log("Delete " + zipPath + " error:" + e.Message);
            }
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
