/*
 * Fetches the recommendation resource list and the app list from the common host through
 * CommonNetwork.CallAPI and hands the parsed lists to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class RecommendDal
{
    //  获取资源列表(推荐小应用图片视频)
    public IEnumerator GetResList(Action<bool, string, IList<RecommendResInfo>> callback)
    {
        string platform = ApplicationUtil.GetPlatform();
        string gameVer = Application.version;
        string url = AppConst.CommonHost + "v1/res/package";//展示小应用切图
        CommonNetwork network = new CommonNetwork();
        yield return network.CallAPI(url, (isOk, text) =>
        {
            //处理json格式数据
            JsonDataHelper jsonHelper = new JsonDataHelper();
            ApiModelListInfo<RecommendResInfo> info = jsonHelper.GetModelList<RecommendResInfo>(isOk, text);
            // Success means the parsed response code is 0, not the transport flag, so a reply that
            // arrives with a non-zero code also reports false along with its ErrMsg.
            callback(info.Code == 0, info.ErrMsg, info.Data);
        });
    }
    //  获取APP列表
    public IEnumerator GetAppList(Action<bool, string, IList<AppInfo>> callback) {
        string platform = ApplicationUtil.GetPlatform();
        string gameVer = Application.version;
        string url = AppConst.CommonHost + "v1/app/list";
        CommonNetwork network = new CommonNetwork();
        yield return network.CallAPI(url, (isOk, text) =>
        {
            //处理json格式数据
            JsonDataHelper jsonHelper = new JsonDataHelper();
            // Same parsing as GetResList, with AppInfo as the element type.
            ApiModelListInfo<AppInfo> info = jsonHelper.GetModelList<AppInfo>(isOk, text);
            callback(info.Code == 0, info.ErrMsg, info.Data);
        });
    }
}
