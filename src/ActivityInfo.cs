/*
 * Reads one activity-list entry from JSON into an activity id, defaulting to 0, and an image
 * address.
 */
using System;
using LitJson;

/// <summary>
/// 活动列表中的一项(v1/game/activity)：活动图和活动id。
/// </summary>
[Serializable]
public class ActivityInfo : IApiModel
{
    public int ActivityId;//活动id
    public string Image;//活动图片地址

    public void JsonMap(JsonData data)
    {
        this.ActivityId = JsonDataConverter.GetInt(data, "activity_id", 0);
        this.Image = JsonDataConverter.GetString(data, "image");
    }
}
