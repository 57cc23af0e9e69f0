/*
 * Event arguments carrying one text message, set by the constructor.
 */
using System;

/// <summary>
/// 带一条消息的事件参数（队列退出、任务失败时的提示文字）。
/// </summary>
public class MsgEventArgs : EventArgs
{
    public string Msg;

    public MsgEventArgs(string msg)
    {
        this.Msg = msg;
    }
}
