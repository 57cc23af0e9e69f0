/*
 * Wraps UnityWebRequest for the app's server API as coroutines that end by calling back with a
 * success flag and either the response body or a readable error message. CallAPI and PostAPI first
 * append shared query parameters, then sign that complete URL and attach identity headers.
 * CallThird sends a bare GET. The signature hashes the sorted, lower-cased query plus channel
 * tags, so the URL must be final before AddHeader runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class NetworkService
{
    private bool IsResponseValid(WWW www)
    {
        if (www.error != null)
            return false;

        if (string.IsNullOrEmpty(www.text))
            return false;

        return true;
    }

    public IEnumerator CallAPI(string url, Action<bool, string> callback)
    {
        // Parameters are appended before AddHeader because the signature is computed from this
        // exact query; signing the bare URL would not match what is sent.
        string newUrl = GetCommonParam(url);
        UnityWebRequest www = UnityWebRequest.Get(newUrl);
        AddHeader(www,newUrl);
        www.timeout = 30;
        yield return www.Send();

        // Only transport failures report false; an HTTP error status such as 404 or 500 still
        // reaches the callback as true, with whatever body the server returned.
        if (www.isNetworkError)
        {
            string errMsg = GetErrMsg(www.responseCode);
            callback(false, errMsg);
            yield break;
        }

        callback(true, www.downloadHandler.text);
    }

    public IEnumerator CallThird(string url, Action<bool, string> callback)
    {
        // No common parameters, signature or custom headers are added, so the request goes out
        // exactly as given.
        UnityWebRequest www = UnityWebRequest.Get(url);
        www.timeout = 30;
        yield return www.Send();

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
        string newUrl = GetCommonParam(url);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        // The form's own headers, such as the Content-Type for its encoded data, are copied so
        // they can be set on the raw request after the signing headers.
        if (wForm.headers != null && wForm.headers.Keys.Count > 0)
        {
            foreach (var header in wForm.headers)
            {
                headers.Add(header.Key, header.Value);
            }
        }
        UnityWebRequest www = new UnityWebRequest(newUrl, "POST");
        AddHeader(www, newUrl);
        www.timeout = 30;
        foreach (var header in headers)
        {
            www.SetRequestHeader(header.Key, header.Value);
        }
        // The encoded form body is sent as raw bytes, so its content type comes only from the
        // headers copied above.
        www.uploadHandler = new UploadHandlerRaw(wForm.data);
        www.downloadHandler = new DownloadHandlerBuffer();

        yield return www.Send();

        if (www.isNetworkError)
        {
            string errMsg = GetErrMsg(www.responseCode);
            callback(false, errMsg);
            yield break;
        }

        callback(true, www.downloadHandler.text);
    }

    private void AddHeader(UnityWebRequest www, string url)
    {
        // ts is the local time stamp shifted by ApplicationUtil.ServerTimespan; the same value
        // goes out in the ts header.
        var ts = DataConverter.TimeToTimeStamp(DateTime.Now) - ApplicationUtil.ServerTimespan;
        var platform = ApplicationUtil.GetPlatform();
        var channel = ApplicationUtil.GetChannelId().ToString();

        var sign = GetSign(url, ts);

        //设置device
        string device = "mobile";
        if (ApplicationUtil.IsIpad())
            device = "pad";

        www.SetRequestHeader("ts", ts.ToString());
        www.SetRequestHeader("app-id", AppConst.ApplicationId.ToString());
        www.SetRequestHeader("app-sign", sign);
        www.SetRequestHeader("platform", platform);
        www.SetRequestHeader("client-type", "app");
        www.SetRequestHeader("channel-id", channel);
        www.SetRequestHeader("device", device);
        www.SetRequestHeader("user-id", Membership.Instance.UserId.ToString());
    }

    private String GetCommonParam(String url)
    {
        var channel = ApplicationUtil.GetChannelId().ToString();
        var device = ApplicationUtil.GetDevice();
        var version = UnityEngine.Application.version;
        var platform = ApplicationUtil.GetPlatform();

        // A URL without '?' gets one, one already ending in '?' gets nothing, and one with
        // parameters gets '&'. Example: "v1/game/list?category_id=3" becomes
        // "v1/game/list?category_id=3&platform=...&version=...".
        if (!url.Contains("?"))
        {
            url += "?";
        }
        else if (!url.EndsWith("?", StringComparison.Ordinal))
        {
            url += "&";
        }

        url += "platform=" + platform + "&channel_id=" + channel + "&device=" + device + "&version=" + version;

        // user_token is added only for a logged-in member, and only then is it part of the signed
        // query.
        if (Membership.Instance.IsLogin)
        {
            url += "&user_token=" + Membership.Instance.UserToken;
        }
        return url;
    }

    private String GetSign(string url, long timestamp)
    {
        var query = "";
        // Empty pieces are dropped, so a URL with no query or ending in '?' yields an empty query.
        // A second '?' gives more than two pieces and also leaves the query empty.
        string[] pathArray = url.Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries);
        if (pathArray != null && pathArray.Length == 2)
        {
            query = pathArray[1];
        }
        var orderedQuery = getOrderString(query);

        // Example: query "b=2&a=1" orders to "a=1&b=2". That string is lower-cased, the channel
        // tags are appended, it is hashed with MD5 and the result is upper-cased for the app-sign
        // header.
        return DataConverter.StringToMd5(orderedQuery.ToLower() + ApplicationUtil.GetChannelTags()).ToUpper();
    }

    /// <summary>
    /// Gives a canonical query: pairs sorted by key, values URL-escaped. The same parameters
    /// produce the same string whatever their order in the URL.
    /// </summary>
    public static string getOrderString(string urlParam)
    {
        if (string.IsNullOrEmpty(urlParam))
        {
            return string.Empty;
        }
        String[] pairs = urlParam.Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries);
        if (pairs.Length == 0) return string.Empty;

        // Ordinal comparison sorts by character code, so upper-case keys sort before lower-case
        // ones, e.g. "Z" before "a".
        IDictionary<String, String> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);

        foreach (String kv in pairs)
        {
            // Only pieces that split into exactly two non-empty parts are kept. "a=" and "=1" give
            // one part and "a=b=c" gives three, so none of them is signed.
            string[] kv_array = kv.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
            if (kv_array.Length == 2)
            {
                // Values are escaped for the signature; an already percent-encoded value is
                // escaped once more, e.g. '%' becomes "%25".
                string value = UnityWebRequest.EscapeURL(kv_array[1]);
                // For a duplicated key, the first occurrence wins and later ones are ignored.
                if (!parameters.ContainsKey(kv_array[0]))
                {
                    parameters.Add(kv_array[0], value);
                }
            }
        }

        StringBuilder query = new StringBuilder();
        bool first = true;

        foreach (KeyValuePair<String, String> pair in parameters)
        {
            if (first)
            {
                first = false;
            }
            else
            {
                query.Append("&");
            }

            query.Append(pair.Key);
            query.Append("=");
            query.Append(pair.Value);
        }

        return query.ToString();
    }

    private string GetErrMsg(long errCode)
    {
        string errMsg = "";
        // Mapped from responseCode. A few specific negative codes get their own message with the
        // code appended. 0 gets a message without the code, and anything else gets a generic
        // message with it.
        switch (errCode)
        {
            case -1009L:
                errMsg = "网络无法访问互联网，错误码：" + errCode;
                break;
            case -1004L:
                errMsg = "连接服务器失败，错误码：" + errCode;
                break;
            case -1003L:
                errMsg = "请求服务器失败，错误码：" + errCode;
                break;
            case -1001L:
                errMsg = "网络连接超时，错误码：" + errCode;
                break;
            case 0:
                errMsg = "连接服务器失败，请检查网络连接是否正常";
                break;
            default:
                errMsg = "网络连接异常，错误码：" + errCode;
                break;
        }
        return errMsg;
    }
}
