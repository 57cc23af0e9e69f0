/*
 * Server timestamps for the recommendation resources, the resource package and the app list, each
 * paired with a Local field that JsonMap never touches.
 */
using LitJson;
using UnityEngine;

[System.Serializable]
public class CommonCacheTimeInfo : IApiModel
{
    /// <summary>
    /// 推荐的图片
    /// </summary>
    public long AppRecommendRes;
    /// <summary>
    /// 推荐的资源包
    /// </summary>
    public long AppRecommendPackage;
    public long LocalAppRecommendRes;
    public long LocalAppRecommendPackage;
    /// <summary>
    /// app列表
    /// </summary>
    public long AppList;
    public long LocalAppList;

    public void JsonMap(JsonData jsonData)
    {
        // Each value defaults to 0 when its key is absent.
        this.AppRecommendRes = JsonDataConverter.GetInt64(jsonData, "res", 0);
        this.AppRecommendPackage = JsonDataConverter.GetInt64(jsonData, "res_package", 0);
        this.AppList = JsonDataConverter.GetInt64(jsonData, "app", 0);
    }

    /// <summary>
    /// Copies only the three server values into another record, so that record keeps its own Local
    /// values.
    /// </summary>
    public void CopyApiValue(CommonCacheTimeInfo timeInfo)
    {
        timeInfo.AppRecommendRes = this.AppRecommendRes;
        timeInfo.AppRecommendPackage = this.AppRecommendPackage;
        timeInfo.AppList = this.AppList;
      
    }
}
