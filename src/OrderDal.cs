/*
 * Wraps the order and membership HTTP endpoints as coroutines that a MonoBehaviour must run with
 * StartCoroutine. Each method builds a URL under AppConst.ApiHost and sends it through a fresh
 * NetworkService, either as a query-string request via CallAPI or as a form post via PostAPI. It
 * parses the reply with JsonDataHelper and reports success as model.Code equal to 0, together with
 * the error message and typed data. The order-creation methods share one endpoint. They differ
 * only in the payment fields placed before the common user, channel, month, device and platform
 * fields that AddPaymentData adds.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class OrderDal
{
    public IEnumerator GetVipInfo(int activityId, Action<bool, string, GameVipInfo> callback)
    {
        // The user id is read on the coroutine's first step, not when the enumerator is created,
        // so it reflects whoever is logged in when the coroutine starts running.
        int userId = Membership.GetInstance().UserId;
        string url = AppConst.ApiHost + "v1/user/vip-status?user_id=" + userId;
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<GameVipInfo> model = jsonDataHelper.GetModel<GameVipInfo>(isOk, text);
            // Every method invokes callback without a null check, so callers must always supply
            // one.
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    public IEnumerator GetCheckout(int activityId,Action<bool, string, CheckoutInfo> callback)
    {
        int userId = Membership.GetInstance().UserId;
        // For user 42 and activity 5 this ends in v1/game-order/checkout?user_id=42&activity_id=5.
        string url = AppConst.ApiHost + "v1/game-order/checkout?user_id=" + userId + "&activity_id=" + activityId;
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<CheckoutInfo> model = jsonDataHelper.GetModel<CheckoutInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    /// <summary>
    /// Logs the request and the raw response. Otherwise it posts the same form layout as the other
    /// order creators, with payment_name set to ali.
    /// </summary>
    public IEnumerator CreateAliPay(int month, Action<bool, string, AliPayOrderInfo> callback)
    {
        string url = AppConst.ApiHost + "v1/game-order/create";
        WWWForm wForm = new WWWForm();
        wForm.AddField("payment_name", "ali");

        // For a 3-month purchase the form then holds payment_name=ali, user_id, channel_id,
        // month=3, device and platform.
        AddPaymentData(wForm, month);

        Debug.Log("CreateAliPay param begin");
        foreach (KeyValuePair<string, string> item in wForm.headers)
        {
            Debug.Log(item.Key + "=" + item.Value);
        }
        Debug.Log("CreateAliPay param end");

        NetworkService service = new NetworkService();
        yield return service.PostAPI(url, wForm, (isOk, text) => {
            Debug.Log("CreateAliPay=" + text);
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<AliPayOrderInfo> model = jsonDataHelper.GetModel<AliPayOrderInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    public IEnumerator CreateWechatPay(int month, Action<bool, string, WechatPayOrderInfo> callback)
    {
        string url = AppConst.ApiHost + "v1/game-order/create";
        WWWForm wForm = new WWWForm();
        wForm.AddField("payment_name", "wechat");

        AddPaymentData(wForm, month);

        NetworkService service = new NetworkService();
        yield return service.PostAPI(url, wForm, (isOk, text) => {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<WechatPayOrderInfo> model = jsonDataHelper.GetModel<WechatPayOrderInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    public IEnumerator CreateBbkPay(int month, Action<bool, string, BbkPayOrderInfo> callback, BbkMachineInfo bbkMachineInfo = null)
    {
        string url = AppConst.ApiHost + "v1/game-order/create";
        WWWForm wForm = new WWWForm();
        wForm.AddField("payment_name", "wechat");

        // Without machine info the form matches CreateWechatPay's. With it, bbg=1 plus the machine
        // id, model and push token are added before the common fields.
        if (bbkMachineInfo != null)
        {
            wForm.AddField("bbg", 1);
            wForm.AddField("machine_id", bbkMachineInfo.MachineId);
            wForm.AddField("model", bbkMachineInfo.MachineInfo);
            wForm.AddField("push_token", bbkMachineInfo.PushToken);
        }

        AddPaymentData(wForm, month);

        NetworkService service = new NetworkService();
        yield return service.PostAPI(url, wForm, (isOk, text) => {
            Debug.Log("json解析返回信息=" + text);
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<BbkPayOrderInfo> model = jsonDataHelper.GetModel<BbkPayOrderInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    /// <summary>
    /// Shared by every order-creation method. The user id comes from Membership at the moment the
    /// form is built, and the numeric fields use WWWForm's integer overload.
    /// </summary>
    private void AddPaymentData(WWWForm wForm, int month)
    {
        int userId = Membership.GetInstance().UserId;
        wForm.AddField("user_id", userId);
        wForm.AddField("channel_id", ApplicationUtil.GetChannelId());
        wForm.AddField("month", month);
        wForm.AddField("device", ApplicationUtil.GetDevice());
        wForm.AddField("platform", ApplicationUtil.GetPlatform());
    }

    /// <summary>
    /// Sends the caller's push token with a wechat payment request and parses the reply as
    /// WechatScanOrderInfo.
    /// </summary>
    public IEnumerator CreateWechatScan(int month,string token, Action<bool, string, WechatScanOrderInfo> callback)
    {
        string url = AppConst.ApiHost + "v1/game-order/create";
        WWWForm wForm = new WWWForm();
        wForm.AddField("payment_name", "wechat");
        wForm.AddField("push_token", token);

        AddPaymentData(wForm, month);

        NetworkService service = new NetworkService();
        yield return service.PostAPI(url, wForm, (isOk, text) => {
            Debug.Log("fuck CreateWechatScan response=" + text);
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<WechatScanOrderInfo> model = jsonDataHelper.GetModel<WechatScanOrderInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    /// <summary>
    /// orderId goes into the query as is, so it must already be URL-safe; for order A1 the URL ends
    /// in paid?order_id=A1. On success the reply carries VIP info.
    /// </summary>
    public IEnumerator CheckOrderStatus(string orderId, Action<bool, string,GameVipInfo> callback)
    {
        string url = AppConst.ApiHost + "v1/game-order/paid?order_id=" + orderId;
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => {
            Debug.Log("CheckOrderStatus text=" + text);
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<GameVipInfo> model = jsonDataHelper.GetModel<GameVipInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    public IEnumerator CreateApplePay(int month, Action<bool, string, ApplePayOrderInfo> callback)
    {
        string url = AppConst.ApiHost + "v1/game-order/create";
        WWWForm wForm = new WWWForm();
        wForm.AddField("payment_name", "apple");

        AddPaymentData(wForm, month);

        NetworkService service = new NetworkService();
        yield return service.PostAPI(url, wForm, (isOk, text) => {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<ApplePayOrderInfo> model = jsonDataHelper.GetModel<ApplePayOrderInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    /// <summary>
    /// Each receipt becomes a separate receipts[] field, so three receipts send three entries under
    /// one name. A null list sends none and still posts the user, version and channel fields.
    /// </summary>
    public IEnumerator CheckApplePayStatus(IList<string> receiptList, Action<bool, string,GameVipInfo> callback)
    {
        int userId = Membership.Instance.UserId;
        string url = AppConst.ApiHost + "v1/game-order/apple-pay";
        WWWForm wForm = new WWWForm();
        if (receiptList!=null)
        {
            for (int i=0;i<receiptList.Count;i++)
            {
                wForm.AddField("receipts[]", receiptList[i]);
            }
        }
        wForm.AddField("user_id", userId);
        wForm.AddField("version", Application.version);
        string channel_id = ApplicationUtil.GetChannelId().ToString();
        wForm.AddField("channel_id", channel_id);
        NetworkService service = new NetworkService();
        yield return service.PostAPI(url, wForm, (isOk, text) => {
            Debug.Log("CheckApplePayStatus text=" + text);
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<GameVipInfo> model = jsonDataHelper.GetModel<GameVipInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    /// <summary>
    /// Needs no user id. The reply's data is parsed as a list through GetModelList.
    /// </summary>
    public IEnumerator GetActivityList(Action<bool, string, IList<ActivityInfo>> callback)
    {
        string url = AppConst.ApiHost + "v1/game/activity";
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelListInfo<ActivityInfo> model = jsonDataHelper.GetModelList<ActivityInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }

    /// <summary>
    /// exCode is appended to the query as is, so it must already be URL-safe. On success the reply
    /// carries the resulting VIP info.
    /// </summary>
    public IEnumerator useExchangeCode(string exCode, Action<bool, string, GameVipInfo> callback)
    {
        int userId = Membership.GetInstance().UserId;
        string url = AppConst.ApiHost + "v1/coupon/use?user_id=" + userId + "&code=" + exCode;
        NetworkService service = new NetworkService();
        yield return service.CallAPI(url, (isOk, text) => {
            JsonDataHelper jsonDataHelper = new JsonDataHelper();
            ApiModelInfo<GameVipInfo> model = jsonDataHelper.GetModel<GameVipInfo>(isOk, text);
            callback.Invoke(model.Code == 0, model.ErrMsg, model.Data);
        });
    }
}
