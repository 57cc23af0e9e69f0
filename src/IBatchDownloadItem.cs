#region 系统方法
/// <summary>
/// 批量下载状态
/// </summary>
public enum BatchItemStatus
{
    /// <summary>
    /// 开始任务
    /// </summary>
    Begin = 0,
    /// <summary>
    /// 任务完成
    /// </summary>
    Complete = 1,
}
#endregion

#region 委托
/// <summary>
/// 事件委托
/// </summary>
/// <param name="sender">载体</param>
/// <param name="e">返回的数据</param>
public delegate void BatchItemHandler(object sender, MsgEventArgs e);

#endregion

/// <summary>
/// 批量下载种类
/// </summary>
public enum BatchItemType
{
    /// <summary>
    /// 下载
    /// </summary>
    Download = 0,
    /// <summary>
    /// 解压
    /// </summary>
    UnZip = 1,
    /// <summary>
    /// 加载资源
    /// </summary>
    LoadRes = 2,
    /// <summary>
    /// Matches QueueItemType. ItemType affects reflection name prefixes, so renaming members may
    /// break lookup.
    /// </summary>
    FileExist=3,
}


/// <summary>
/// 批量下载结构体
/// </summary>
public interface IBatchDownloadItem
{
    /**
     *事件代理
     ***/
    event BatchItemHandler OnComplete;
    /// <summary>
    /// Raised instead of OnComplete when an item fails. CanSkinException tells whether the failure
    /// may be skipped.
    /// </summary>
    event BatchItemHandler OnException;

    /// <summary>
    /// 是否允许下载任务被中断
    /// </summary>
    bool CanSkinException { get; }

    /// <summary>
    /// 下载种类（影响反射包名前缀）
    /// </summary>
    BatchItemType ItemType { get; }

    /// <summary>
    /// 下载结构体
    /// </summary>
    ResInfo resInfo { get; set; }
    /**
     * 下载流程
     ***/
    void Begin();

    /// <summary>
    /// 结束线程
    /// </summary>
    void Stop();

    /// <summary>
    /// 保存配置
    /// </summary>
    void SaveConfig();
}
