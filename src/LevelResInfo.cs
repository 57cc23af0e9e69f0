/*
 * Filled from one JSON object by JsonMap. A missing game_id gives 0, and missing string keys get
 * whatever JsonDataConverter.GetString returns.
 */
using System;
using LitJson;

/// <summary>
/// 关卡资源包信息（v1/game/package），LocalLevelResInfo 在此基础上记录本地状态。
/// </summary>
[Serializable]
public class LevelResInfo : IApiModel
{
    public string ResId;//资源id
    public int GameId;//关卡id
    public string LevelFile;//资源包下载地址
    public string Version;//线上版本

    public void JsonMap(JsonData data)
    {
        this.ResId = JsonDataConverter.GetString(data, "res_id");
        this.GameId = JsonDataConverter.GetInt(data, "game_id", 0);
        this.LevelFile = JsonDataConverter.GetString(data, "level_file");
        this.Version = JsonDataConverter.GetString(data, "version");
    }
}
