using System;
using LitJson;

/// <summary>
/// 学习进度中的一项(v1/game/progress 的 data.data)：用户已完成的关卡。
/// </summary>
[Serializable]
public class StudyProgressInfo : IApiModel
{
    public int GameId;//已完成的关卡id

    public void JsonMap(JsonData data)
    {
        this.GameId = JsonDataConverter.GetInt(data, "game_id", 0);
    }
}
