/*
 * Fills the model from a JsonData object by reading five camelCase keys through JsonDataConverter,
 * one field per key.
 */
using System;
using LitJson;

/// <summary>
/// 步步高机器信息：由手机端回调(BbkPayCallBack)传来，键名与手机端其它回调一样用驼峰。
/// IsCanStartPlay为false时ErrMsg说明原因；否则机器号、型号和推送token随订单提交。
/// </summary>
[Serializable]
public class BbkMachineInfo : IApiModel
{
    public bool IsCanStartPlay;//能否发起代付
    public string ErrMsg;//不能发起时的提示
    public string MachineId;//机器号
    public string MachineInfo;//机器型号
    public string PushToken;//推送token

    public void JsonMap(JsonData data)
    {
        // Each key is read on its own, so ErrMsg and the machine fields are filled whatever
        // isCanStartPlay holds.
        this.IsCanStartPlay = JsonDataConverter.GetBool(data, "isCanStartPlay");
        this.ErrMsg = JsonDataConverter.GetString(data, "errMsg");
        this.MachineId = JsonDataConverter.GetString(data, "machineId");
        this.MachineInfo = JsonDataConverter.GetString(data, "machineInfo");
        this.PushToken = JsonDataConverter.GetString(data, "pushToken");
    }
}
