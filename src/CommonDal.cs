/*
 * Fetches the resource update times from the common host and hands the parsed CommonCacheTimeInfo
 * to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonDal
{
    // [订阅号]获取配置级时间戳
    public IEnumerator GetCacheTime(Action<CommonCacheTimeInfo> callback)
    {
        string url = AppConst.CommonHost + "v1/res/last-updated-at";
        CommonNetwork network = new CommonNetwork();
        yield return network.CallAPI(url, (isOk, text) =>
        {
            Debug.Log("text=" + text);

            // 处理json格式数据
            JsonDataHelper jsonHelper = new JsonDataHelper();
            ApiModelInfo<CommonCacheTimeInfo> info = jsonHelper.GetModel<CommonCacheTimeInfo>(isOk, text);
            // The callback gets info.Data whether or not the request succeeded; what it holds on
            // failure depends on JsonDataHelper.GetModel.
            callback(info.Data);
        });
    }
}
