/*
 * Bridges Unity code to the current Android activity, which both Invoke methods reach through a
 * lazily cached AndroidJavaObject. SetUserInfo takes a JSON user record, or asks the activity for
 * one with getUserInfo when given an empty string. It stores download and channel settings in
 * PlayerPrefs and AppConst, passes the user part to Membership, and clears the stored user keys on
 * unusable input. Pay builds a JSON order for the activity's pay method, and VerifyPaySuccess
 * reports a VIP expiry value. SetActiveId keeps an id that EnterPayScene later copies into
 * OrderHelper before loading the order scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
using UnityEngine.UI;

public class AndroidMonoBehaviour : MonoBehaviour {
    /// <summary>
    /// Set by SetActiveId and read only by EnterPayScene; it stays 0 until set.
    /// </summary>
    private int activeId = 0;
    private AndroidJavaObject androidJavaObject = null;
    /// <summary>
    /// Fills androidJavaObject from UnityPlayer.currentActivity; both Invoke methods call it on
    /// first use while the field is still null.
    /// </summary>
    private void initAndroidJavaObject()
    {
        AndroidJavaClass unityJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (unityJavaClass != null)
        {
            androidJavaObject = unityJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    /// 调parent，调java的方法
    public string InvokeAndroidMethod(string methodName, string paramsString = "", bool isRetunrType = false)
    {
        string result = "";
        if (androidJavaObject == null)
        {
            initAndroidJavaObject();
        }
        if (androidJavaObject != null)
        {
            if (isRetunrType)
            {
                if (paramsString == "")
                {
                    result = androidJavaObject.Call<string>(methodName);
                }
                else
                {
                    result = androidJavaObject.Call<string>(methodName, paramsString);
                }
            }
            else
            {
                if (paramsString == "")
                {

                    androidJavaObject.Call(methodName);
                }
                else
                {

                    androidJavaObject.Call(methodName, paramsString);
                }
            }
        }
        else
        {

            Debug.Log("调用" + methodName + "方法失败！");
        }
        return result;
    }

    /// <summary>
    /// Returns -1 when no activity can be obtained, so a field whose real value is -1 looks the
    /// same as a failure.
    /// </summary>
    public int InvokeAndroidField(string fieldName)
    {
        if (androidJavaObject == null)
        {
            initAndroidJavaObject();
        }
        if (androidJavaObject != null)
        {
            return androidJavaObject.Get<int>(fieldName);
        }
        return -1;
    }

    //-------------------------------------------------------分割线-------------------------------------------------------------

    /// 设置用户信息
    public int SetUserInfo(string jsonUserInfo)
    {
        Debug.Log("setUserInfo接收jsonUserInfo信息=");
        int loadStyle = 0;//0只支持wifi,1支持4G
        // Only an empty string triggers the fetch from the activity; null skips it and ends in the
        // reset branch below.
        if (jsonUserInfo == "")
        {
         jsonUserInfo = InvokeAndroidMethod("getUserInfo", "", true);
        }


        // Only text that starts with { and ends with } is parsed; anything else resets the stored
        // user to id 0 with an empty token and nickname.
        if (!string.IsNullOrEmpty(jsonUserInfo) && jsonUserInfo.StartsWith("{") && jsonUserInfo.EndsWith("}"))
        {
            JsonData userInfoStr=null;
            JsonData jsonData = JsonMapper.ToObject(jsonUserInfo);
            // The allow4G key marks the wrapped format, where the user sits under userBean beside
            // the device and channel settings; without that key the whole JSON is taken as the
            // user record and loadStyle stays 0.
            if (((IDictionary)jsonData).Contains(@"allow4G"))
            {
                Debug.Log("获取allow4G值=" + JsonDataConverter.GetInt(jsonData, "allow4G", 0));
                PlayerPrefs.SetInt(UserDefaultKey.DownloadAllow4G, JsonDataConverter.GetInt(jsonData, "allow4G",0));
                Debug.Log("userInfoStr=" + (JsonDataConverter.GetValue(jsonData, "userBean") != null));
                userInfoStr = (JsonData)JsonDataConverter.GetValue(jsonData, "userBean");
                AppConst.channel_id_Android = JsonDataConverter.GetInt(jsonData, "channelId", 0);
                AppConst.ChannelTag_Android = JsonDataConverter.GetString(jsonData, "channelTag");
                AppConst.DeviceBrand = JsonDataConverter.GetString(jsonData, "deviceBrand");
                loadStyle= JsonDataConverter.GetInt(jsonData, "loadStyle",0);
                PlayerPrefs.SetInt(UserDefaultKey.TimeSpan, JsonDataConverter.GetInt(jsonData, "timeInterval", 0));


            }
            else
            {
                userInfoStr = JsonMapper.ToObject(jsonUserInfo);
            }

            // userBean can be missing from the wrapped format, and in that case the stored user
            // keys are cleared just as for bad input.
            if (userInfoStr != null)
            {
                Debug.Log("jsonData received");
                UserInfo userInfo = new UserInfo();
                userInfo.JsonMap(userInfoStr);
                Membership.Instance.SetUserInfo(userInfo);
            }
            else
            {
                PlayerPrefs.SetInt(UserDefaultKey.UserId, 0);
                PlayerPrefs.SetString(UserDefaultKey.UserToken, "");
                PlayerPrefs.SetString(UserDefaultKey.Nickname, "");
                PlayerPrefs.SetInt(UserDefaultKey.GameVip, 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt(UserDefaultKey.UserId, 0);
            PlayerPrefs.SetString(UserDefaultKey.UserToken, "");
            PlayerPrefs.SetString(UserDefaultKey.Nickname, "");
            PlayerPrefs.SetInt(UserDefaultKey.GameVip, 0);
        }
        Debug.Log("jsonUserInfo = " + (string.IsNullOrEmpty(jsonUserInfo) ? "empty" : "received"));
        // loadStyle is read only from the wrapped format, so every other path returns 0.
        return loadStyle;
      
    }

    /// 调支付
    public void Pay(OrderInfo orderInfo, string paymentName = null)
    {
        JsonData jsonData = new JsonData();

        jsonData.SetJsonType(JsonType.Object);

        if(paymentName == null)
        {
            jsonData["user_id"] = orderInfo.UserId;
            jsonData["amount"] = (double)orderInfo.Amount;
            jsonData["payment_name"] = orderInfo.paymentName;
            jsonData["order_id"] = orderInfo.OrderId;

            if (orderInfo is WechatPayOrderInfo)
            {
                WechatPayOrderInfo weChatOrderInfo = orderInfo as WechatPayOrderInfo;
                Debug.Log("微信支付订单信息：" + JsonUtility.ToJson(weChatOrderInfo));

                jsonData["appid"] = weChatOrderInfo.AppId;
                jsonData["partnerid"] = weChatOrderInfo.PartnerId;
                jsonData["prepayid"] = weChatOrderInfo.PrepayId;
                jsonData["packageValue"] = weChatOrderInfo.Package;
                jsonData["noncestr"] = weChatOrderInfo.Noncestr;
                jsonData["timestamp"] = weChatOrderInfo.Timestamp;
                jsonData["sign"] = weChatOrderInfo.Sign;
            }

            else if (orderInfo is AliPayOrderInfo)
            {
                AliPayOrderInfo aliOderInfo = orderInfo as AliPayOrderInfo;
                jsonData["ali"] = aliOderInfo.Alipay;
            }
        }
        else
        {
            jsonData["payment_name"] = paymentName;
        }

        InvokeAndroidMethod("pay", jsonData.ToJson());
    }

    /// 支付成功
    public void VerifyPaySuccess(GameVipInfo vipInfo)
    {
        // The expiry is sent in string form because InvokeAndroidMethod passes a single string
        // parameter.
        InvokeAndroidMethod("verifyPaySuccess", Convert.ToString(vipInfo.VipExpire));
    }
	
	public void SetActiveId(int _activeId){
        activeId = _activeId;
    }
	
	public void EnterPayScene()
    {
        // The active id, product 0 and the return scene are set before loading, so OrderScene sees
        // them when it starts.
        OrderHelper.ActiveId = activeId;
        OrderHelper.ProductId = 0;
		OrderHelper.ReturnScene = "ActivityScene";
        PackageSceneHelper.LoadScene("OrderScene", false);
    }
}
