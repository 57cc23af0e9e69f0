using System;
using LitJson;

/// <summary>
/// 关卡列表中的一项（v1/game/list），LevelService 以 JsonUtility 缓存到本地。
/// </summary>
[Serializable]
public class LevelInfo : IApiModel
{
    public int GameId;//关卡id
    public string LevelName;//关卡名称

    public void JsonMap(JsonData data)
    {
        // A missing game_id reads as 0 through the default argument.
        this.GameId = JsonDataConverter.GetInt(data, "game_id", 0);
        this.LevelName = JsonDataConverter.GetString(data, "level_name");
    }
}
