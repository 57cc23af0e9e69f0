/*
 * Coroutines for game-level data from the main API host: the package list for the running build,
 * the level list of one category, and the server's last-update time. Each request goes through
 * NetworkService. The reply is converted with JsonDataHelper before the callback runs.
 */
using System.Collections;
using System;
using System.Collections.Generic;

public class LevelDal
{
    public IEnumerator GetResList(Action<bool, string, IList<LevelResInfo>> callback)
    {
        var version = UnityEngine.Application.version;
        var status = "";
        // framework_ver carries the running build's version from Application.version, and status
        // is sent with the value held in the variable.
        string url = AppConst.ApiHost + "v1/game/package?framework_ver=" + version +
            "&status=" + status;

        var networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
            var helper = new JsonDataHelper();
            var data = helper.GetModelList<LevelResInfo>(isOk, text);
            callback(data.Code == ApiModelListInfo<LevelResInfo>.ApiOk, data.ErrMsg, data.Data);
        });
    }

    public IEnumerator GetList(int categoryId,Action<bool, string, IList<LevelInfo>> callback)
    {
        var version = UnityEngine.Application.version;
        // category_id is the only parameter set here; NetworkService appends the common ones after
        // it.
        string url = AppConst.ApiHost + "v1/game/list?category_id="+categoryId;

        var networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
            var helper = new JsonDataHelper();
            var data = helper.GetModelList<LevelInfo>(isOk, text);
            callback(data.Code == ApiModelListInfo<LevelInfo>.ApiOk, data.ErrMsg, data.Data);
        });
    }

    public IEnumerator GetCacheTime(Action<bool,CacheTimeInfo> callback)
    {
        string url = AppConst.ApiHost + "v1/game/last-updated-at";

        var networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
            var helper = new JsonDataHelper();
            var data = helper.GetModel<CacheTimeInfo>(isOk, text);
            // Unlike the two list calls, the error message is dropped, so the caller sees only the
            // flag and the data.
            callback(data.Code == ApiModelInfo<CacheTimeInfo>.ApiOk, data.Data);
        });
    }
}
