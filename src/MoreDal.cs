/*
 * Requests the same app-family list path as AppListDal, but from the main API host and parsed into
 * MoreInfo items. It logs the raw reply before passing the flag, message and items to the
 * callback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MoreDal : MonoBehaviour
{
    public IEnumerator GetResList(Action<bool, string, IList<MoreInfo>> callback)
    {
        string url = AppConst.ApiHost + "v1/app-family/list";

        var networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
            var helper = new JsonDataHelper();
            var data = helper.GetModelList<MoreInfo>(isOk, text);
          print("text~~~>>> "+text);
            callback(data.Code == ApiModelListInfo<MoreInfo>.ApiOk, data.ErrMsg, data.Data);
        });
    }
}
