/*
 * Fetches the app-family list from the English API host as a coroutine. It parses the reply into
 * AppListInfo items and passes the success flag, error message and list to the callback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AppListDal : MonoBehaviour
{
    public IEnumerator GetList(Action<bool, string, IList<AppListInfo>> callback)
    {
        long userId = Membership.GetInstance().UserId;
        string url = AppConst.ApiEnglishHost + "v1/app-family/list";

        var networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
            var helper = new JsonDataHelper();
            var data = helper.GetModelList<AppListInfo>(isOk, text);
            // The flag is true only when the parsed code equals the list OK code.
            callback(data.Code == ApiModelListInfo<AppListInfo>.ApiOk, data.ErrMsg, data.Data);
        });
    }
}
