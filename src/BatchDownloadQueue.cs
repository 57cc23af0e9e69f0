/*
 * Runs download, unzip and file-check items one after another for one level. Each item's
 * completion or failure callback advances runIndex and calls RunItem again. A skippable failure
 * moves on like a success. Any other failure, or Stop, ends the run through OnQueueQuit. Reaching
 * the end raises OnQueueComplete. Either ending clears the item list, so items must be added again
 * before the next Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DORSAVIK
{
    /// <summary>
    /// 批量下载队列：按加入顺序逐个执行下载、解压、文件检查等任务，
    /// 每个任务开始和完成时通过 OnUpdateStatus 报告状态，全部完成时触发 OnQueueComplete，
    /// 任务失败（且不可跳过）或被 Stop 中断时触发 OnQueueQuit。
    /// The queue can be started again after it completes or quits; the item list is cleared then.
    /// </summary>
    public class BatchDownloadQueue
    {
        public delegate void QueueCompleteHandler(int levelId);
        public delegate void QueueQuitHandler(int levelId, string errMsg);
        public delegate void UpdateStatusHandler(int levelId, BatchItemType itemType, BatchItemStatus itemStatus);

        /// <summary>
        /// 队列所属的关卡id，随每个回调一起返回
        /// </summary>
        public int LevelId;

        /// <summary>
        /// 队列全部完成
        /// </summary>
        public event QueueCompleteHandler OnQueueComplete;
        /// <summary>
        /// 队列中断退出（errMsg 为空表示用户主动停止）
        /// </summary>
        public event QueueQuitHandler OnQueueQuit;
        /// <summary>
        /// 任务状态变化
        /// </summary>
        public event UpdateStatusHandler OnUpdateStatus;

        private IList<IBatchDownloadItem> queueList;
        /// <summary>
        /// Index of the item now running; an item's callback counts only while it is the one at
        /// this index.
        /// </summary>
        private int runIndex;
        private bool isRuning;

        public BatchDownloadQueue()
        {
            queueList = new List<IBatchDownloadItem>();
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        public void AddItem(IBatchDownloadItem item)
        {
            queueList.Add(item);
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        public void Start()
        {
            runIndex = 0;
            isRuning = true;
            // An empty queue completes at once, inside Start.
            RunItem();
        }

        /// <summary>
        /// 中断正在执行的任务并退出
        /// </summary>
        public void Stop()
        {
            if (!isRuning)
            {
                return;
            }
            isRuning = false;
            // Items are stopped from a copy, so the loop does not rely on the list staying
            // unchanged while items stop.
            IBatchDownloadItem[] items = new IBatchDownloadItem[queueList.Count];
            queueList.CopyTo(items, 0);
            foreach (IBatchDownloadItem item in items)
            {
                item.Stop();
            }
            // An empty message tells listeners the run was stopped on request and did not fail.
            QueueQuit("");
        }

        /// <summary>
        /// 执行当前任务
        /// </summary>
        private void RunItem()
        {
            if (!isRuning)
            {
                return;
            }
            if (runIndex >= queueList.Count)
            {
                QueueComplete();
                return;
            }
            IBatchDownloadItem item = queueList[runIndex];
            // The handlers are attached before Begin because some items, such as the file check,
            // raise their event inside Begin itself; such items recurse straight back into
            // RunItem.
            item.OnComplete += OnItemComplete;
            item.OnException += OnItemException;
            UpdateStatus(item.ItemType, BatchItemStatus.Begin);
            item.Begin();
        }

        private void OnItemComplete(object sender, MsgEventArgs e)
        {
            // A late callback from an item of a stopped or finished run is ignored.
            if (!IsCurrentItem(sender))
            {
                return;
            }
            IBatchDownloadItem item = (IBatchDownloadItem)sender;
            UpdateStatus(item.ItemType, BatchItemStatus.Complete);
            // Moving the index before RunItem makes the finished item stop counting as current, so
            // a repeated callback from it is ignored.
            runIndex++;
            RunItem();
        }

        private void OnItemException(object sender, MsgEventArgs e)
        {
            if (!IsCurrentItem(sender))
            {
                return;
            }
            IBatchDownloadItem item = (IBatchDownloadItem)sender;
            Debug.Log("BatchDownloadQueue item " + item.ItemType + " failed: " + (e != null ? e.Msg : ""));
            if (item.CanSkinException)
            {
                // A skippable failure advances just like a success but reports no Complete status
                // for the item.
                runIndex++;
                RunItem();
            }
            else
            {
                isRuning = false;
                QueueQuit(e != null ? e.Msg : "");
            }
        }

        private bool IsCurrentItem(object sender)
        {
            // False after Stop, after completion or for any other sender, so late or repeated
            // events cannot move the queue.
            return isRuning && runIndex < queueList.Count && queueList[runIndex] == sender;
        }

        private void UpdateStatus(BatchItemType itemType, BatchItemStatus itemStatus)
        {
            if (OnUpdateStatus != null)
            {
                OnUpdateStatus(LevelId, itemType, itemStatus);
            }
        }

        private void QueueQuit(string msg)
        {
            isRuning = false;
            // Clearing here means a restarted queue never reruns items from the previous run.
            queueList.Clear();
            if (OnQueueQuit != null)
            {
                OnQueueQuit(LevelId, msg);
            }
        }

        private void QueueComplete()
        {
            isRuning = false;
            queueList.Clear();
            if (OnQueueComplete != null)
            {
                OnQueueComplete(LevelId);
            }
        }
    }
}
