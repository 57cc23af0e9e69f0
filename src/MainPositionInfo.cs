/*
 * Filled by JsonMap from the keys id and name; a missing id gives 0.
 */
using System;
using LitJson;

/// <summary>
/// 首页位置列表(position)中的一项：位置id和名称。
/// </summary>
[Serializable]
public class MainPositionInfo : IApiModel
{
    public int Id;
    public string Name;//位置名称

    public void JsonMap(JsonData data)
    {
        this.Id = JsonDataConverter.GetInt(data, "id", 0);
        this.Name = JsonDataConverter.GetString(data, "name");
    }
}
