/// <summary>
/// 关卡队列项目（LevelQueue 按加入顺序逐个执行）。
/// 完成时触发 OnComplete；失败时触发 OnException（Msg 为给用户的提示），
/// 由队列根据 CanSkinException 决定跳过该项目还是中断整个队列。
/// </summary>
public interface IQueueItem
{
    /// <summary>
    /// 项目完成
    /// </summary>
    event ItemCompleteHandler OnComplete;
    /// <summary>
    /// 项目失败
    /// </summary>
    event ItemCompleteHandler OnException;

    /// <summary>
    /// 失败时是否允许跳过，继续执行下一个项目
    /// </summary>
    bool CanSkinException { get; }

    /// <summary>
    /// 开始执行
    /// </summary>
    void Begin();

    /// <summary>
    /// 中断执行（之后不再触发事件）
    /// </summary>
    void Stop();
}
