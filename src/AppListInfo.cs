/*
 * Fills one recommended-app entry from a JSON object. Scalar fields are read through
 * JsonDataConverter, with 0 as the numeric default. The three detail-image arrays go through
 * GetStringList, which returns a list in every case, so callers can iterate images1 to images3
 * without checking for null.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 推荐应用列表中的一个应用(v1/app-family/list)：卡片图、介绍视频和三种屏幕比例的详情图。
/// status为1表示已上线。
/// </summary>
[Serializable]
public class AppListInfo : IApiModel
{
    public int appId;//应用id
    public string package_name;//包名
    public string image;//卡片图地址
    public int status;//1已上线
    public string video_url;//介绍视频地址,没有时为空
    public string ios_download_url;//ios下载地址
    public string android_download_url;//android下载地址
    public List<string> images1;//1280x720详情图
    public List<string> images2;//1559x720详情图
    public List<string> images3;//1024x768详情图

    public void JsonMap(JsonData data)
    {
        this.appId = JsonDataConverter.GetInt(data, "app_id", 0);
        this.package_name = JsonDataConverter.GetString(data, "package_name");
        this.image = JsonDataConverter.GetString(data, "image");
        this.status = JsonDataConverter.GetInt(data, "status", 0);
        this.video_url = JsonDataConverter.GetString(data, "video_url");
        this.ios_download_url = JsonDataConverter.GetString(data, "ios_download_url");
        this.android_download_url = JsonDataConverter.GetString(data, "android_download_url");
        this.images1 = GetStringList(data, "images1");
        this.images2 = GetStringList(data, "images2");
        this.images3 = GetStringList(data, "images3");
    }

    /// <summary>
    /// 读取字符串数组，键不存在或不是数组时为空列表
    /// </summary>
    private static List<string> GetStringList(JsonData data, string key)
    {
        List<string> list = new List<string>();
        // The as-cast gives null when the value is not JsonData, for example null itself, so that
        // case falls through to the empty list, as does a non-array value.
        JsonData array = JsonDataConverter.GetValue(data, key) as JsonData;
        if (array != null && array.IsArray)
        {
            for (int i = 0; i < array.Count; i++)
            {
                // Null elements become empty strings instead of being dropped, so indexes match
                // the JSON array: ["a", null] gives ["a", ""].
                list.Add(array[i] == null ? string.Empty : array[i].ToString());
            }
        }
        return list;
    }
}
