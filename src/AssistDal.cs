/*
 * Coroutines for app-wide server calls: whether this is the China client, access and active-user
 * stats, the version lookup, exception reports and app-click stats. Each builds a URL and hands it
 * to NetworkService. NetworkService adds common query parameters and signed headers, and the reply
 * is handled in a callback. Stats calls ignore the reply. Only the version and exception calls
 * report back to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssistDal
{
    // 获取设置
    public IEnumerator GetSetting()
    {
        yield break;
    }

    // 是否国内屏蔽版本
    public IEnumerator GetIsChinaClient()
    {
        string url = AppConst.ApiHost + "v1/server/china-client";
        NetworkService networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
            JsonDataHelper helper = new JsonDataHelper();
            var data = helper.GetIntValue(isOk, text);
            if (data.Code == ApiIntValueInfo.ApiOk)
            {
                // The flag is saved to PlayerPrefs only on an OK code; on any other result the
                // stored value is left as it was.
                PlayerPrefs.SetInt(UserDefaultKey.IsChinaClient, data.Data);
            }
        });
    }

    // 获取进入界面类型
    public IEnumerator AccessList(int categoryId)
    {
        string platform = ApplicationUtil.GetPlatform();
        long userId = Membership.GetInstance().UserId;
        string device = ApplicationUtil.GetDevice();
        // Only category_id is added here; NetworkService appends platform, channel, device and
        // version to every request. The reply is discarded.
        string url = AppConst.ApiHost + "v1/stats/access?category_id=" + categoryId;
        NetworkService networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
        });
    }

    // 统计活跃用户
    public IEnumerator StatActiveUser()
    {
        string platform = ApplicationUtil.GetPlatform();
        long userId = Membership.GetInstance().UserId;
        string device = ApplicationUtil.GetDevice();
        // The reply is ignored; user_id travels in the query here and is also sent in the user-id
        // header that NetworkService sets.
        string url = AppConst.ApiHost + "v1/stats/active-user?user_id=" + userId;

        NetworkService networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
        });
    }

    // 获取版本
    public IEnumerator GetVersion(Action<bool, string, VersionInfo> callback)
    {
        string platform = ApplicationUtil.GetPlatform();
        var isPad = ApplicationUtil.IsIpad() ? 1 : 0;
        string url = AppConst.ApiHost + "v1/app-update";

        NetworkService networkService = new NetworkService();
        yield return networkService.CallAPI(url, (isOk, text) =>
        {
            JsonDataHelper helper = new JsonDataHelper();
            var data = helper.GetModel<VersionInfo>(isOk, text);
            // The flag is true only when the parsed code equals the OK code; message and data are
            // passed on unchanged either way.
            callback(data.Code == ApiModelInfo<VersionInfo>.ApiOk, data.ErrMsg, data.Data);
        });
    }

    // 提交异常信息
    public IEnumerator AddException(string title, string content, Action<bool> callback)
    {
        var userId = Membership.GetInstance().UserId;
        var platform = ApplicationUtil.GetPlatform();
        var version = Application.version;
        string device = "mobile";
        if (ApplicationUtil.IsIpad())
            device = "pad";
        // Builds one descriptive device string: "mobile" or "pad", then the OS name, device model
        // and system memory size as Unity reports them.
        var phoneinfo = device + " " + SystemInfo.operatingSystem + " 设备型号：" + SystemInfo.deviceModel + " 内存：" + SystemInfo.systemMemorySize;
        WWWForm form = new WWWForm();
        form.AddField("user_id", userId);
        form.AddField("title", title);
        form.AddField("content", content);
        form.AddField("platform", platform);
        form.AddField("device", phoneinfo);
        form.AddField("version", version);

        string url = AppConst.ApiHost + "v1/app-exception/create";
        NetworkService networkService = new NetworkService();
        // The callback gets only the transport result, so a server-side rejection with a readable
        // reply still reports true.
        yield return networkService.PostAPI(url, form, (isOk, text) =>
        {
            callback(isOk);
        });
    }

    public IEnumerator AppListClickStats(int app_id)
    {
        string platform = ApplicationUtil.GetPlatform();
        int channel_id = ApplicationUtil.GetChannelId();
        // Channel, platform, a fixed source value and the app id go in the query, and
        // NetworkService appends its common parameters after them. The reply is only logged.
        string url = AppConst.ApiEnglishHost + "v1/stats/app-click?channel_id=" + channel_id + "&platform=" + platform + "&source=leyuan&app_id=" + app_id;
        NetworkService networkService = new NetworkService();
        {
            yield return networkService.CallAPI(url, (isOk, text) =>
            {
                Debug.Log("text = " + text);
            });
        }
    }

}
