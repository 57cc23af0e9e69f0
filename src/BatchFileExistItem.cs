/*
 * Checks that a file produced by unzipping exists. The check runs entirely inside Begin, so the
 * result event fires before Begin returns. If the file is missing, it resets the resource to not
 * unzipped and waiting for download, saves the config and fails with a message built from the
 * label, so the next run downloads and unzips the package again.
 */
using System;
using System.IO;
using UnityEngine;

namespace DORSAVIK
{
    /// <summary>
    /// 批量文件检查任务：检查解压后的关键文件是否存在，不存在时以 label 提示失败，
    /// 并把资源设回未解压、等待下载，下次重新下载解压。
    /// </summary>
    public class BatchFileExistItem : IBatchDownloadItem
    {
        public event BatchItemHandler OnComplete;
        public event BatchItemHandler OnException;

        /// <summary>
        /// 保存配置（资源状态改变后调用）
        /// </summary>
        public Action ActionSaveConfig;

        private bool canSkinException;
        private string filePath;
        private string label;

        /// <param name="resInfo">资源信息</param>
        /// <param name="canSkinException">失败时是否可跳过</param>
        /// <param name="filePath">要检查的文件</param>
        /// <param name="label">文件名称，用于提示</param>
        public BatchFileExistItem(ResInfo resInfo, bool canSkinException, string filePath, string label)
        {
            this.resInfo = resInfo;
            this.canSkinException = canSkinException;
            this.filePath = filePath;
            this.label = label;
        }

        public bool CanSkinException
        {
            get { return canSkinException; }
        }

        public BatchItemType ItemType
        {
            get { return BatchItemType.FileExist; }
        }

        public ResInfo resInfo { get; set; }

        /// <summary>
        /// The success path changes no resource state and saves nothing.
        /// </summary>
        public void Begin()
        {
            if (File.Exists(filePath))
            {
                if (OnComplete != null)
                {
                    OnComplete(this, new MsgEventArgs(""));
                }
                return;
            }

            Debug.Log("BatchFileExistItem " + filePath + " not exists");
            // Both flags are reset, because with only one of them the next run could skip the
            // download or the unzip and find the file missing again.
            resInfo.IsUnZiped = false;
            resInfo.DownloadStatus = DownloadStatus.WaitDownload;
            SaveConfig();
            if (OnException != null)
            {
                // The label names the file for the user, so a label "X" gives "X不存在，请重新下载！".
                OnException(this, new MsgEventArgs(label + "不存在，请重新下载！"));
            }
        }

        /// <summary>
        /// The check runs at once in Begin, so there is nothing to stop.
        /// </summary>
        public void Stop()
        {
        }

        public void SaveConfig()
        {
            if (ActionSaveConfig != null)
            {
                ActionSaveConfig();
            }
        }
    }
}
