using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs each async_method on a worker thread in AddQueue order. The matching sync_method is then
/// handed to Update, which runs one per frame on the main thread.
/// </summary>
public class QueueThread:MonoBehaviour {
    #region event

    public delegate void QueueDelegate(string mask);

    public static event QueueDelegate isCompleted;

    /// <summary>
    /// 业务场景:应该在异步方法主线程完成连贯性操作，从而不影响其他原生方法，在所有需要操作提交前
    /// 的第一个操作，清理掉队列，并创建唯一全队列
    /// </summary>
    public static event QueueDelegate isAllCompleted;

    #endregion

    public static QueueThread get_Proxy
    {
        get
        {
            if(!GameObject.Find("_QueueThreadProxy"))
                new GameObject("_QueueThreadProxy", typeof(QueueThread));

            return self;
        }
    }

    string current_mask;

    private Thread thread;

    static QueueThread self
    {get;set;
    }

    void Awake()
    {
        self = this;
    }

    void OnDestroy()
    {
        self = null;
        Stop();
        thread = null;
    }

    void Update()
    {
        // list and the queues are shared with the worker thread, so each side takes them under
        // lock (list).
        lock (list)
        {
            if (list.Count > 0)
            {
                try
                {
                    // Exceptions thrown by a sync step are swallowed, so the steps after it still run.
                    list[0]();
                }
                catch { }

                list.RemoveAt(0);

                // isRun is cleared only once the worker has handed over the last sync step, which
                // lets the next QueueStart start a new thread.
                if(sync_delgate.Count == 0)
                {
                    isRun = false;
                }
            }
        }
    }

    IEnumerator IDelay(Action action)
    {
        yield return new WaitForSeconds(1f);

        action();
    }

    /// <summary>
    /// 检查当前方法是否完全执行
    /// </summary>
    public void IsCompleted(string mask)
    {
        isCompleted?.Invoke(mask);
        
    }

    bool isRun
    {
        get; set;
    }

    Queue<string> masks = new Queue<string>();

    Queue<Action> sync_delgate = new Queue<Action>();

    Queue<Action> async_delgate = new Queue<Action>();

	List<Action> list = new List<Action>();

    public void AddQueue(string mask,Action async_method,Action sync_method)
    {
        lock (list)
        {
            masks.Enqueue(mask);

            async_delgate.Enqueue(async_method);

            sync_delgate.Enqueue(sync_method);
        }
	}

    /// <summary>
    /// Does nothing without an instance (get_Proxy creates one), when nothing is queued, or while a
    /// run is already in progress.
    /// </summary>
    public static void QueueStart()
    {
        if (self == null) return;

        if (self.masks.Count <= 0) return;

        if (self.isRun) return;

        self.StartQueue();
    }

    private void StartQueue()
    {

        thread = new Thread(ExcuteAsync);

        thread.Start();

        isRun = true;
    }

    private void ExcuteAsync()
    {
        Action async_method;
        lock (list)
        {
            // A worker that Stop or OnDestroy has let go of takes no further step.
            if (thread != Thread.CurrentThread) return;

            current_mask = masks.Dequeue();

            async_method = async_delgate.Dequeue();
        }

        Debug.Log("start: " + current_mask);

        try
        {
            async_method();
        }
        catch (Exception e)
        {
            // As with a sync step in Update, a throwing step ends only itself; the queue goes on.
            Debug.Log(e);
        }

        lock (list)
        {
            // Stop or OnDestroy has let go of this worker: it ends after the async step it was running.
            if (thread != Thread.CurrentThread) return;

            // The sync step is passed to the main thread through list, so it runs in Update and not on
            // this thread.
            list.Add(sync_delgate.Dequeue());
        }

        Debug.Log("end");

        Debug.Log("剩余队列: " + masks.Count);

        if (masks.Count > 0)
        {
            // Each remaining item is handled by a further recursive call on the same worker
            // thread.
            ExcuteAsync();
        }
    }

    /// <summary>
    /// Only acts while a run is in progress and masks are still waiting. Sync steps that have not
    /// run yet are discarded, that of the step the worker is running included; the waiting masks
    /// run at the next QueueStart.
    /// </summary>
    public static void Stop()
    {
        if (self == null) return;

        if (self.masks.Count <= 0) return;

        if (!self.isRun) return;

        lock (self.list)
        {
            self.thread = null;
            self.list.Clear ();
            // The worker has taken a mask whose sync step it has not handed over yet.
            if (self.sync_delgate.Count > self.masks.Count) self.sync_delgate.Dequeue();
            self.isRun = false;
        }
    }
}
