/*
 * Maps one recommended resource, adding its id to the base ResInfo fields.
 */
using System;
using LitJson;
using UnityEngine;

[Serializable]
public class RecommendResInfo : ResInfo
{
    // FromJsonData
    public override void JsonMap(JsonData data)
    {
        base.JsonMap(data);
        this.ResId = JsonDataConverter.GetString(data, "res_id");
        // 资源级id
        this.LevelId = JsonDataConverter.GetInt(data, "res_id", 0);
    }

    //获取类型名
    public override string GetItemName()
    {
        return "资源";
    }


    public override string GetItemUnin()
    {
        return "关";
    }
}
