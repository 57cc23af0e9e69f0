/*
 * Runs queue items one at a time in the order they were added. Start resets the index and begins
 * the first item. Each item's completion, or a skippable exception, advances the index and begins
 * the next item. Past the last item, the list is cleared, the progress panel is closed and
 * OnQueueComplete fires. Stop, or an exception that can't be skipped, clears the list and fires
 * OnQueueQuit instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// 关卡队列管理类型(游戏开始时创建，游戏结束时释放)
/// </summary>
public class LevelQueue
{
	public int GameId;
	public delegate void CompleteHandler(object sender, EventArgs e);
	public delegate void QuitHandler(object sender, MsgEventArgs e);
	public bool IsRuning;
	public LevelQueue ()
	{
		queueList = new System.Collections.Generic.List<IQueueItem> ();
	}

	~LevelQueue ()
	{
	}

	public event CompleteHandler OnQueueComplete;
	/// <summary>
	/// 中断程序
	/// </summary>
	public event QuitHandler OnQueueQuit;

	int runIndex;
	IList<IQueueItem> queueList;

	/// <summary>
	/// 添加项目
	/// </summary>
	/// <param name="item">Item.</param>
	public void AddItem (IQueueItem item)
	{
		queueList.Add (item);
	}

	/// <summary>
	/// 开始执行
	/// </summary>
	public void Start ()
	{
		
		this.runIndex = 0;
		IsRuning = true;
		isStop = false;

		RunItem ();
	}

	/// <summary>
	/// 中断并退出
	/// </summary>
	public void Stop ()
	{
		isStop = true;
		IsRuning = false;
		foreach (var item in queueList) {
			item.Stop ();
		}
		queueList.Clear ();
		QueueQuit ("");
	}

	/// <summary>
	/// 获取正在执行的项目
	/// </summary>
	/// <returns>item</returns>
	public IQueueItem GetCurQueueItem ()
	{
		// Returns null once a run has ended, because completion and quitting both clear the list.
		if (runIndex < queueList.Count) {
			return queueList [runIndex];
		}
		return null;
	}

	private bool isStop;

	/// <summary>
	/// 执行项目
	/// </summary>
	private void RunItem ()
	{
		if (isStop)
			return;
		// If the queue is empty at Start, nothing runs and OnQueueComplete never fires, so
		// IsRuning stays true.
		if (queueList.Count == 0)
			return;
		// Reached after the last item completes: with 3 items, runIndex becomes 3 and the queue
		// completes.
		if (runIndex >= queueList.Count) {
			this.QueueComplete ();
			return;
		}

		var item = queueList [runIndex];
		item.OnComplete += new ItemCompleteHandler (OnItemComplete);
		item.OnException += new ItemCompleteHandler (OnItemException);
		item.Begin ();
	}

	private void OnItemComplete (object sender, System.EventArgs e)
	{
		runIndex++;
		RunItem ();
	}

	private void OnItemException (object sender, MsgEventArgs e)
	{
		var item = sender as IQueueItem;
		// A skippable failure advances the queue just like a completion; otherwise the queue quits
		// with the item's message.
		if (item.CanSkinException) {
			runIndex++;
			RunItem ();
		} else {
			this.QueueQuit (e.Msg);
		}
	}

	private void QueueQuit (string msg)
	{
		IsRuning = false;
		this.CloseProgressPanel ();
		queueList.Clear ();
		if (OnQueueQuit != null) {
			OnQueueQuit (this, new MsgEventArgs (msg));
		}
	}

	private void QueueComplete ()
	{
		IsRuning = false;
		queueList.Clear ();
		
		this.CloseProgressPanel ();

		if (OnQueueComplete != null) {
			OnQueueComplete (this, new System.EventArgs ());
		}
	}

	private void CloseProgressPanel()
	{
		GameManager.Instance.CloseProgress ();
	}
}
