using UnityEngine;

/// <summary>
/// 解析本地存储的关卡资源配置表
/// </summary>
[System.Serializable]
public class LocalLevelResInfo : LevelResInfo
{
    /// <summary>
    /// Unity serializes these fields by name, so renaming one loses stored values.
    /// </summary>
    public string LocalVersion;//本地资源版本
    public int DownloadErrNum;//关卡下载失败的次数
    public DownloadStatus DownloadStatus;//下载状态
    public bool IsUnZiped = false;//是否解压过zip文件
    public bool UpdateLevel=false;//是否强制更新关卡资源
    public bool IsNoBgDownload;//是否为无背景资源
    public string PreLevelFile;//上一关卡文件
}
