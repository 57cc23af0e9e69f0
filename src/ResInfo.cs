using System;
using LitJson;

/// <summary>
/// 可下载资源包的信息（服务器字段 + 本地下载状态），ResService 以 JsonUtility 保存为配置文件。
/// Unity serializes the public fields by name, so renaming one loses stored values.
/// </summary>
[Serializable]
public class ResInfo : IApiModel
{
    public string ResId;//资源id
    public int LevelId;//章节(关卡)id
    public string LevelFile;//资源包下载地址
    public string Version;//线上版本
    public string ModuleName;//所属模块,与保存目录相关
    public long SizeByte;//资源包大小(字节)

    public string LocalVersion;//本地资源版本
    public bool IsUnZiped = false;//是否解压过zip文件
    public string PreLevelFile;//上一次的资源包地址
    public bool UpdateLevel = false;//是否强制更新资源
    public DownloadStatus DownloadStatus;//下载状态
    public string SavePath;//资源包保存路径

    /// <summary>
    /// Reads only the server fields; the local ones are kept by the service.
    /// </summary>
    public virtual void JsonMap(JsonData data)
    {
        this.ResId = JsonDataConverter.GetString(data, "res_id");
        this.LevelId = JsonDataConverter.GetInt(data, "level_id", 0);
        this.LevelFile = JsonDataConverter.GetString(data, "level_file");
        this.Version = JsonDataConverter.GetString(data, "version");
        this.SizeByte = JsonDataConverter.GetInt64(data, "size_byte", 0);
    }

    //获取类型名
    public virtual string GetItemName()
    {
        return "章节";
    }

    //获取单位
    public virtual string GetItemUnin()
    {
        return "章";
    }
}
