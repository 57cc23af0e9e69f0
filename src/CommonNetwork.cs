/*
 * Wraps UnityWebRequest for the app's API calls. CallAPI and PostAPI extend the URL with common
 * query parameters and sign that full URL in request headers; CallThird sends a plain GET, and
 * PostUploadAPI signs the URL as given. Every request has a 20 second timeout and reports through
 * a callback with a success flag and either the response body or a Chinese error message from
 * GetErrMsg. Each method is a coroutine, so the caller must run it, for example with yield return
 * or StartCoroutine, for the request to be sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class CommonNetwork
{
    private bool IsResponseValid(WWW www)
    {
        if (www.error != null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(www.text))
        {
            return false;
        }

        return true;
    }

    public IEnumerator CallAPI(string url, Action<bool, string> callback)
    {
        //请求api一定要传公用参数
        string fullUrl = GetCommonParam(url);
        // The same fullUrl is passed to AddHeader and requested, so the signature covers the
        // common parameters too.
        UnityWebRequest www = UnityWebRequest.Get(fullUrl);

        //添加头部信息
        this.AddHeader(www, fullUrl);

        www.timeout = 20;
        yield return www.Send();
        // Network and HTTP error statuses both end in a false callback with an error message; the
        // response body is not passed on.
        if (www.isNetworkError || www.isHttpError)
        {
            string errMsg = GetErrMsg(www.responseCode);
            callback(false, errMsg);
            yield break;
        }


        //处理返回数据
        callback(true, www.downloadHandler.text);
    }
    /// <summary>
    /// 三方数据
    /// </summary>
    /// <param name="url"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public IEnumerator CallThird(string url, Action<bool, string> callback) {
        UnityWebRequest www = UnityWebRequest.Get(url);

        www.timeout = 20;
        yield return www.Send();
        if (www.isNetworkError || www.isHttpError)
        {
            string errMsg = GetErrMsg(www.responseCode);
            callback(false, errMsg);
            yield break;
        }

        //处理返回数据
        callback(true, www.downloadHandler.text);
    }

    public IEnumerator PostUploadAPI(string url, WWWForm wForm, Action<bool, string> callback)
    {
        string fullUrl = url;
        UnityEngine.Debug.Log("fullUrl=(" + fullUrl + ")");
        // Form headers are collected first and set after AddHeader, so a form header with the same
        // name as a signing header is the one set last.
        Dictionary<string, string> sendHeaders = new Dictionary<string, string>();
        //用户自带
        if (wForm != null && wForm.headers != null && wForm.headers.Keys.Count > 0)
        {
            foreach (var item in wForm.headers)
            {
                sendHeaders.Add(item.Key, item.Value);
            }
        }

        // The URL gets no common parameters, so the signature in AddHeader covers only the query
        // the caller put into url.
        UnityWebRequest www = new UnityWebRequest(fullUrl, UnityWebRequest.kHttpVerbPOST);
        this.AddHeader(www, fullUrl);
        www.timeout = 20;
        //添加头部信息
        foreach (var item in sendHeaders)
        {
            www.SetRequestHeader(item.Key, item.Value);
        }
        www.uploadHandler = new UploadHandlerRaw(wForm.data);
        www.downloadHandler = new DownloadHandlerBuffer();
        yield return www.Send();
        // Only a network error fails this call; an HTTP error status still calls back with true
        // and the response text.
        if (www.isNetworkError)
        {
            string errMsg = GetErrMsg(www.responseCode);
            callback(false, errMsg);
            yield break;
        }

        callback(true, www.downloadHandler.text);
    }

    public IEnumerator PostAPI(string url, WWWForm wForm, Action<bool, string> callback)
    {
        //请求api一定要传公用参数
        string fullUrl = GetCommonParam(url);
        // Same steps as PostUploadAPI, but on the URL extended by GetCommonParam, and HTTP error
        // statuses also count as failure.
        Dictionary<string, string> sendHeaders = new Dictionary<string, string>();
        //用户自带
        if (wForm != null && wForm.headers != null && wForm.headers.Keys.Count > 0)
        {
            foreach (var item in wForm.headers)
            {
                sendHeaders.Add(item.Key, item.Value);
            }
        }

        UnityWebRequest www = new UnityWebRequest(fullUrl, UnityWebRequest.kHttpVerbPOST);
        this.AddHeader(www, fullUrl);
        www.timeout = 20;
        //添加头部信息
        foreach (var item in sendHeaders)
        {
            www.SetRequestHeader(item.Key, item.Value);
        }
        www.uploadHandler = new UploadHandlerRaw(wForm.data);
        www.downloadHandler = new DownloadHandlerBuffer();
        yield return www.Send();
        if (www.isNetworkError || www.isHttpError)
        {
            string errMsg = GetErrMsg(www.responseCode);
            callback(false, errMsg);
            yield break;
        }
        callback(true, www.downloadHandler.text);
    }

    private void AddHeader(UnityWebRequest www, string url)
    {
        // The ts header is local time as a timestamp minus ApplicationUtil.ServerTimespan; while
        // daylight saving is in effect the DST shift is also subtracted, e.g. 3600 seconds for a
        // one-hour shift.
        long timeStamp = DataConverter.TimeToTimeStamp(System.DateTime.Now) - ApplicationUtil.ServerTimespan;
        if (System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(System.DateTime.Now))
        {
            System.Globalization.DaylightTime daylight = System.TimeZone.CurrentTimeZone.GetDaylightChanges(System.DateTime.Now.Year);
            timeStamp -= (long)daylight.Delta.TotalSeconds;
        }
        string platform = ApplicationUtil.GetPlatform();
        string channel_id = ApplicationUtil.GetChannelId().ToString();
        // GetSign must see the exact URL being requested, since it signs that URL's query string.
        string sign = GetSign(url, timeStamp);
        bool isIpad = ApplicationUtil.IsIpad();

        //Http Header
        www.SetRequestHeader("app-id", AppConst.AppId);
        www.SetRequestHeader("ts", timeStamp.ToString());
        www.SetRequestHeader("app-sign", sign);
        //订阅号自定义的头部信息
        www.SetRequestHeader("platform", platform);
        www.SetRequestHeader("client-type", "app");
        // nonce is a new random number from 10000 to 99998 on each request, because Random.Range
        // with ints excludes the upper bound.
        www.SetRequestHeader("nonce", UnityEngine.Random.Range(10000, 99999).ToString());
    }

    /// <summary>
    /// 获取基础公共参数，重构url
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    private string GetCommonParam(string url)
    {
        string channel_id = ApplicationUtil.GetChannelId().ToString();
        string device = ApplicationUtil.GetDevice();
        string app_version = Application.version.ToString();
        string platform = ApplicationUtil.GetPlatform();

        // Picks the separator: "?" when the URL has none, nothing when it already ends with "?",
        // and "&" otherwise. For example, "host/v1/app/list" becomes
        // "host/v1/app/list?platform=...".
        if (!url.Contains("?"))
        {
            url += "?";
        }
        else if (!url.EndsWith("?"))
        {
            url += "&";
        }
        // user_token is added only for a logged-in member, so the signed query differs between
        // logged-in and anonymous calls.
        url += "platform=" + platform + "&channel_id=" + channel_id + "&device=" + device + "&framework_ver=" + Application.version;
        if (Membership.Instance.IsLogin)
        {
            url += "&" + "user_token=" + Membership.Instance.UserToken;
        }
        return url;
    }

    /// <summary>
    /// 获取签名
    /// </summary>
    /// <param name="url"></param>
    /// <param name="timestamp"></param>
    /// <returns></returns>
    private string GetSign(string url, long timestamp)
    {
        string urlParam = "";
        // The query is used only when the URL splits into exactly two non-empty parts; a URL with
        // no query, or with a second "?", is signed over an empty parameter string.
        string[] parts = url.Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries);
        if (parts != null && parts.Length == 2)
        {
            urlParam = parts[1];
        }
        // The sorted query is lowercased, the shared secret is appended, and the hash is returned
        // in upper case.
        return DataConverter.StringToMd5(getOrderString(urlParam).ToLower() + AppConst.CommonSecret).ToUpper();
    }

    /// <summary>
    /// 转换为key值被字典排序的队列
    /// </summary>
    /// <param name="urlParam"></param>
    /// <returns></returns>
    public static string getOrderString(string urlParam)
    {
        if (string.IsNullOrEmpty(urlParam))
        {
            return string.Empty;
        }
        string[] paramArr = urlParam.Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries);
        if (paramArr.Length == 0)
        {
            return string.Empty;
        }
        // Ordinal sorting compares character codes, so "B" sorts before "a"; for example,
        // "b=2&a=1" becomes "a=1&b=2".
        IDictionary<string, string> dict = new SortedDictionary<string, string>(StringComparer.Ordinal);

        foreach (var v in paramArr)
        {
            string[] keyVal = v.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
            // Only pairs with a non-empty name and value are kept, so "a=" and "a=b=c" are
            // skipped. A repeated name makes dict.Add throw.
            if (keyVal.Length == 2)
            {
                string val = UnityWebRequest.EscapeURL(keyVal[1]);
                dict.Add(keyVal[0], val);
            }
        }
        StringBuilder data = new StringBuilder();
        bool first = true;
        foreach (var v in dict)
        {
            if (first)
            {
                first = false;
            }
            else
            {
                data.Append("&");
            }
            data.Append(v.Key);
            data.Append("=");
            data.Append(v.Value);
        }
        return data.ToString();
    }

    /// <summary>
    /// 获取错误信息
    /// </summary>
    /// <param name="errCode"></param>
    /// <returns></returns>
    private string GetErrMsg(long errCode)
    {
        string errMsg = "";
        switch (errCode)
        {
            // Negative codes are matched one by one. 0 means no HTTP response arrived and gets a
            // message without a code; any other code, such as 404, gets the generic message with
            // the code appended.
            case -1009:
                errMsg = "网络无法访问互联网，错误码：" + errCode;
                break;
            case -1003:
                errMsg = "请求服务器失败，错误码：" + errCode;
                break;
            case -1004:
                errMsg = "连接服务器失败，错误码：" + errCode;
                break;
            case 0:
                errMsg = "连接服务器失败，请检查网络连接是否正常";
                break;
            case -1001:
                errMsg = "网络连接超时，错误码：" + errCode;
                break;
            default:
                errMsg = "网络连接异常，错误码：" + errCode;
                break;
        }
        return errMsg;
    }
}
