/*
 * Fills the update-check fields from a JSON object through JsonMap, reading each one with
 * JsonDataConverter under its lowercase key; nothing is computed or validated here.
 */
using System;
using LitJson;

/// <summary>
/// 新版本信息(v1/app-update)：最新版本号、下载地址、更新说明和是否强制更新。
/// </summary>
[Serializable]
public class VersionInfo : IApiModel
{
    public string Version;//最新版本号
    public string DownloadUrl;//下载地址
    public string Intro;//更新说明
    public bool IsForce;//是否强制更新

    public void JsonMap(JsonData data)
    {
        this.Version = JsonDataConverter.GetString(data, "version");
        this.DownloadUrl = JsonDataConverter.GetString(data, "download_url");
        this.Intro = JsonDataConverter.GetString(data, "intro");
        this.IsForce = JsonDataConverter.GetBool(data, "is_force");
    }
}
