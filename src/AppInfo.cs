/*
 * Holds one recommended app entry as read from a server JSON object, with each field filled by
 * JsonMap through JsonDataConverter. An entry carries mini-program data (id, path, enable flag)
 * alongside a web URL and store download links.
 */
using System;
using LitJson;
using UnityEngine;

[Serializable]
public class AppInfo : IApiModel
{
    // 资源id
    public string AppId;
    // 图片地址
    public string Thumb;
    // 小程序ID
    public string MinaId;
    // 小程序之中path
    public string MinaPath;
    // H5的URL
    public string WebUrl;
    // 开启小程序
    public bool EnableMina;
    // 包名
    public string PackageName;
    //ios下载地址
    public string DownloadUrlIos;
    //android下载地址
    public string DownloadUrlAndroid;

    // FromJsonData
    public void JsonMap(JsonData data)
    {
        // Keys differ from field names: Thumb comes from "icon", MinaPath from "path" and WebUrl
        // from "h5_url".
        this.AppId = JsonDataConverter.GetString(data, "app_id");
        this.Thumb = JsonDataConverter.GetString(data, "icon");
        this.MinaId = JsonDataConverter.GetString(data, "mina_id");
        this.MinaPath = JsonDataConverter.GetString(data, "path");
        this.WebUrl = JsonDataConverter.GetString(data, "h5_url");
        this.EnableMina = JsonDataConverter.GetBool(data, "enable_mina");
        this.PackageName = JsonDataConverter.GetString(data, "package_name");
        this.DownloadUrlIos = JsonDataConverter.GetString(data, "ios_download_url");
        this.DownloadUrlAndroid = JsonDataConverter.GetString(data, "android_download_url");
    }
}
