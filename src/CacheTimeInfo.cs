using LitJson;
using UnityEngine;

/// <summary>
/// Server timestamps of the level data (v1/game/last-updated-at). The Local fields hold the stamps
/// of the lists cached on this device and are never filled by JsonMap, so the two can be compared:
/// a list is fetched again when its Local stamp is older.
/// </summary>
[System.Serializable]
public class CacheTimeInfo : IApiModel
{
    /// <summary>
    /// 关卡列表
    /// </summary>
    public long LevelList;
    public long LocalLevelList;
    /// <summary>
    /// 关卡资源包
    /// </summary>
    public long Res;
    public long LocalRes;

    public void JsonMap(JsonData jsonData)
    {
        // A missing key gives 0.
        this.LevelList = JsonDataConverter.GetInt64(jsonData, "level_list", 0);
        this.Res = JsonDataConverter.GetInt64(jsonData, "res", 0);
    }

    /// <summary>
    /// Copies only the server fields into the target and leaves its Local values untouched.
    /// </summary>
    public void CopyApiValue(CacheTimeInfo timeInfo)
    {
        timeInfo.LevelList = this.LevelList;
        timeInfo.Res = this.Res;
    }
}
