/*
 * Posts a mobile-number login and requests a captcha for a mobile number as coroutines, reporting
 * success as reply code 0. AddUserData gathers device details and optional GPS saved in
 * PlayerPrefs for the login form. The form adds these to the mobile number, captcha, channel,
 * platform and device identifiers.
 */
using System.Collections;
using UnityEngine;
using System;

public class UserDal
{


    public IEnumerator MobileLogin(string mobile, string captcha, Action<bool, string, UserInfo> callback)
    {
        string device = ApplicationUtil.GetDevice();
        string url = AppConst.ApiHost + "v1/user/login-by-mobile";
        WWWForm wForm = new WWWForm();

        AddUserData(wForm);

        wForm.AddField("mobile", mobile);
        wForm.AddField("captcha", captcha);
        wForm.AddField("channel_id", ApplicationUtil.GetChannelId());
        wForm.AddField("platform", ApplicationUtil.GetPlatform());
        wForm.AddField("device_id", ApplicationUtil.GetDeviceUniqueIdentifier());
        wForm.AddField("login_device", device);
        wForm.AddField("device", "mobile");

        NetworkService service = new NetworkService();
        yield return service.PostAPI(url,wForm,(isOk,text)=> {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<UserInfo> model = jsonDataHelper.GetModel<UserInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    public IEnumerator GetCaptcha(string mobile, Action<bool, string, bool> callback)
    {
        // mobile is placed in the query unescaped, so it must be URL-safe, such as plain digits.
        string url = AppConst.ApiHost + "v1/user/send-captcha?mobile=" + mobile;
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiBoolValueInfo model = jsonDataHelper.GetBoolValue(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    private void AddUserData(WWWForm wForm)
    {
        // Missing keys read as 0, so coordinates that were never saved stay out of the form.
        float latitude = PlayerPrefs.GetFloat(UserDefaultKey.GPS_Latitude);
        float longitude = PlayerPrefs.GetFloat(UserDefaultKey.GPS_Longitude);
        // Coordinates are sent when either value is positive. Latitude 31.2 with longitude 121.5
        // sends both, while 0,0 or any pair with both values at or below zero is left out.
        if (latitude > 0f || longitude > 0f)
        {
            wForm.AddField("lat", latitude.ToString());
            wForm.AddField("lng", longitude.ToString());
        }
        string launchTime = PlayerPrefs.GetString("kUserDefault_LaunchTime", "");
        // Combines the app version, operating system, device model, system memory in megabytes and
        // the saved launch time into one text, then appends the Android channel id.
        string login_device = "框架版本:" + Application.version + " 系统:" + SystemInfo.operatingSystem + " 设备型号：" + SystemInfo.deviceModel + " 内存：" + SystemInfo.systemMemorySize
                              + " 启动时间：" + launchTime;
        login_device = login_device + " 渠道ID：" + AppConst.channel_id_Android;
        wForm.AddField("login_device", login_device);
    }

}
