#region 委托
/// <summary>
/// 事件委托
/// </summary>
/// <param name="sender">载体</param>
/// <param name="e">返回的数据</param>
public delegate void ItemCompleteHandler(object sender,  MsgEventArgs e);
#endregion


/// <summary>
/// 加载结构体
/// </summary>
public interface ILoadItem
{
    /**
     *事件代理
     ***/
    event ItemCompleteHandler OnComplete;
    /// <summary>
    /// Paired with OnComplete. CanSkinException says whether a failure may be skipped without
    /// stopping the load.
    /// </summary>
    event ItemCompleteHandler OnException;
    /// <summary>
    /// 是否允许任务被中断
    /// </summary>
    bool CanSkinException { get; }

    /**
     * 下载流程
     ***/
    void Begin();
}
