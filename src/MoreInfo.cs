/*
 * Fills one app entry from a JSON object, copying each server key into the matching field when
 * JsonMap is called; status false marks an app still in development.
 */
using System;
using LitJson;

/// <summary>
/// “更多”页中的一个应用(v1/app-family/list)。status为false表示开发中，不能下载。
/// </summary>
[Serializable]
public class MoreInfo : IApiModel
{
    public int appId;//应用id
    public string package_name;//包名
    public string ImgUrl;//列表图地址
    public bool status;//是否已上线
    public string ios_download_url;//ios下载地址
    public string android_download_url;//android下载地址

    public void JsonMap(JsonData data)
    {
        // A missing app_id leaves appId at 0, the default passed to GetInt.
        this.appId = JsonDataConverter.GetInt(data, "app_id", 0);
        this.package_name = JsonDataConverter.GetString(data, "package_name");
        this.ImgUrl = JsonDataConverter.GetString(data, "image");
        this.status = JsonDataConverter.GetBool(data, "status");
        this.ios_download_url = JsonDataConverter.GetString(data, "ios_download_url");
        this.android_download_url = JsonDataConverter.GetString(data, "android_download_url");
    }
}
