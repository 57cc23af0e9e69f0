/*
 * Filled from one entry of the home content list by JsonMap, which reads id, title, thumb and
 * video_url; a missing id gives 0.
 */
using System;
using LitJson;

/// <summary>
/// 首页内容列表(data)中的一个视频。
/// </summary>
[Serializable]
public class MainDataInfo : IApiModel
{
    public int Id;
    public string Title;//标题
    public string Thumb;//封面图地址
    public string VideoUrl;//视频地址

    public void JsonMap(JsonData data)
    {
        this.Id = JsonDataConverter.GetInt(data, "id", 0);
        this.Title = JsonDataConverter.GetString(data, "title");
        this.Thumb = JsonDataConverter.GetString(data, "thumb");
        this.VideoUrl = JsonDataConverter.GetString(data, "video_url");
    }
}
