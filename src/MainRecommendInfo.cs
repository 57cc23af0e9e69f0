/*
 * Filled by JsonMap from the id, title, thumb and url keys of one recommend entry; a missing id
 * gives 0.
 */
using System;
using LitJson;

/// <summary>
/// 首页推荐列表(recommend)中的一项。
/// </summary>
[Serializable]
public class MainRecommendInfo : IApiModel
{
    public int Id;
    public string Title;//标题
    public string Thumb;//图片地址
    public string Url;//点击后打开的地址

    public void JsonMap(JsonData data)
    {
        this.Id = JsonDataConverter.GetInt(data, "id", 0);
        this.Title = JsonDataConverter.GetString(data, "title");
        this.Thumb = JsonDataConverter.GetString(data, "thumb");
        this.Url = JsonDataConverter.GetString(data, "url");
    }
}
