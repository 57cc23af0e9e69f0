/*
 * Opens a web page and then makes and shares an invite QR code while in portrait mode. Start saves
 * the current orientation and limits the screen to portrait. It then builds the link: the stored
 * invite URL plus user, platform and version for "invite", otherwise ApplicationUtil.webviewUrl.
 * On Android it hands that link to the current activity's ShowX5Webview. For sharing,
 * AndroidGetUid stores a uid that AndroidGotoShare later sends to GetQrcode. The returned base64
 * image goes through SaveQrCode to vsCtl, and then GotoShare shares the file under
 * persistentDataPath. GoBack restores landscape autorotation, loads a scene chosen by
 * ApplicationUtil.gifLastScene, and resets that value to 0.
 */
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;

public class GiftCtl : MonoBehaviour
{
    public VerticalShareCtl vsCtl;
    public Share share;
    public GameObject obj;
    public Camera m_camera;
    public System.Action ActionClose;
    string androidUid;
    ScreenOrientation mOrientation;
    //---------------------------------------------------- start -------------------------------
    void Start()
    {
        // Saved so that GoBack can reapply it on Android before switching back to autorotation.
        mOrientation = Screen.orientation;

        if (Application.platform == RuntimePlatform.Android)
        {
            // Android forces portrait directly; other platforms only narrow autorotation to the
            // two portrait orientations.
            Screen.orientation = ScreenOrientation.Portrait;
        }
        else
        {
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
            Screen.autorotateToPortrait = true;
            Screen.autorotateToPortraitUpsideDown = true;
        }

        string user_id = Membership.GetInstance().UserId.ToString();
        string linkType = ApplicationUtil.linkType;
        string linkStr = "";
        string platform = "";

        if (Application.platform == RuntimePlatform.Android)
        {
            // On other platforms this stays empty, so the invite link carries "&platform=" with no
            // value.
            platform = "android";
        }

        if (linkType == "invite")
        {
            // Each parameter starts with '&', so the stored invite URL must already contain a
            // query string; for example "…?a=1" becomes
            // "…?a=1&user_id=42&platform=android&framework_ver=" followed by Application.version.
            linkStr = PlayerPrefs.GetString(UserDefaultKey.InviteUrl) + "&user_id=" + user_id + "&platform=" + platform + "&framework_ver=" + Application.version;
        }
        else
        {
            linkStr = ApplicationUtil.webviewUrl;
        }

        if(Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaObject jo = (new AndroidJavaClass("com.unity3d.player.UnityPlayer")).GetStatic<AndroidJavaObject>("currentActivity");
            object[] args = { linkStr };
            jo.Call("ShowX5Webview", args);
        }
    }

    /// <summary>
    /// The uid is sent as invite_id; on success the base64 image is decoded and handed to
    /// VerticalShareCtl, on failure the server's err_msg (or the network error) is shown.
    /// </summary>
    public void RequestQrCide(string uid)
    {
        StartCoroutine(GetQrcode(uid, (isOk, text) =>
        {
            Debug.Log("RequestQrCide text~->" + text);

            if(isOk)
            {
                // On success the text is base64 image data; FromBase64String throws if the text is
                // not valid base64.
                var pic = Convert.FromBase64String(text);
                StartCoroutine(SaveQrCode(pic));
            }
            else
            {
                GameManager.Instance.ShowMsg(text);
            }
        }));
    }

    //---------------------------------------生成QRCode-----------------------------------------------------
    IEnumerator SaveQrCode(byte[] imgData, System.Action saved = null)
    {
        // The 400x400 size is only a starting size, because LoadImage resizes the texture to match
        // the decoded image.
        int imgBaseWidth = 400;
        int imgBaseHeight = 400;
        Texture2D texture = new Texture2D(imgBaseWidth, imgBaseHeight);
        texture.LoadImage(imgData);
        yield return new WaitForSeconds(0.01f);
        if (texture != null && vsCtl != null)
        {
            // Without a vsCtl the image is not handed on, but the saved callback below still runs.
            vsCtl.SaveImage(texture);
        }
        if (saved != null)
        {
            saved();
        }

        // Unloading is delayed 0.8 seconds after the hand-off and callback, then frees assets that
        // are no longer referenced.
        yield return new WaitForSeconds(0.8f);
        Resources.UnloadUnusedAssets();
    }

    //-----------------------------------------------------------------------
    public IEnumerator GetQrcode(string invite_id, System.Action<bool, string> callback)
    {
        // invite_id is appended unescaped, so the uid must already be URL-safe.
        string api = AppConst.ApiHost + "mina/promotion/gen-invite-qr?invite_id=" + invite_id;
        Debug.Log("GetQrcode url=" + api);

        NetworkService networkService = new NetworkService();
        yield return networkService.CallAPI(api, (isOk, text) =>
        {
            Debug.Log("GetQrcode text=" + isOk + text);
            // A failed request's text is its error message and is passed on as it is.
            if (!isOk)
            {
                callback(false, text);
                return;
            }
            JsonData jd = JsonMapper.ToObject(text);
            // A missing err_code reads as -1, which counts as failure; for example
            // {"err_code":3,"err_msg":"x"} gives callback(false, "x").
            int err_code = JsonDataConverter.GetInt(jd, "err_code", -1);
            string data = "";
            if (err_code == 0)
            {
                data = JsonDataConverter.GetString(jd, "data");
            }
            else
            {
                data = JsonDataConverter.GetString(jd, "err_msg");
            }
            callback(err_code == 0, data);
        });
    }


    public void GotoShare(string msg)
    {
        Debug.Log("GotoShare~>" + (Application.persistentDataPath + "/GameShare/gift.png"));
        // "0", "1" and "2" pick one of three share methods, all with mode 2 and the same gift.png
        // path; any other message does nothing.
        if(msg == "0")
        {
            share.wxpyShareBtnClick(2, Application.persistentDataPath + "/GameShare/gift.png", "", "", "");
        }
        else if(msg == "1")
        {
            share.wxpyqShareBtnClick(2, Application.persistentDataPath + "/GameShare/gift.png", "", "", "");
        }
        else if(msg == "2")
        {
            share.QQShareBtnClick(2, Application.persistentDataPath + "/GameShare/gift.png", "", "", "");
        }
    }

    public void GoBack(string msg)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The saved orientation is applied first and then replaced by AutoRotation, which the
            // flags below limit to landscape.
            Screen.orientation = mOrientation;
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }
        else {
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }

        // A value of 1 returns to VipScene and 2 to ActivityListScene; otherwise GoBackForWeb is
        // used if set, and the main scene if not.
        if (ApplicationUtil.gifLastScene == 1)
        {
            SceneManager.LoadScene("VipScene");
            
        }
        else if (ApplicationUtil.gifLastScene == 2)
        {
            SceneManager.LoadScene("ActivityListScene");
        }
        else
        {
            if (!string.IsNullOrEmpty(ApplicationUtil.GoBackForWeb))
            {
                SceneManager.LoadScene(ApplicationUtil.GoBackForWeb);
            }
            else
            {
                PackageSceneHelper.LoadMainScene();
            }
        }

        // Reset after the load call so that a later visit does not reuse the old return target.
        ApplicationUtil.gifLastScene = 0;
    }
    //---------------------------------------Android-----------------------------------------------------
    public void AndroidGotoShare(string msg)
    {
        // androidUid is null unless AndroidGetUid ran first, so the uid must arrive before sharing
        // is requested.
        Debug.Log("androidUid ~>" + androidUid);
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The activity is fetched once and captured by the callbacks below, which call back into
        // it for success or error.
        AndroidJavaObject jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        StartCoroutine(GetQrcode(androidUid, (isOk, text) =>
        {
            Debug.Log("StartCoroutine~>StartCoroutine2");
            if(isOk)
            {
                Debug.Log("StartCoroutine~> 1isOk");
                Debug.Log("StartCoroutine~> 2" + text);
                byte[] pic = Convert.FromBase64String(text);
                // Shares once SaveQrCode has saved gift.png.
                StartCoroutine(SaveQrCode(pic, () =>
                {
                    GotoShare(msg);
                    jo.Call("CloseShareLoading");
                }));
            }
            else
            {
                Debug.Log("StartCoroutine~>!!!!!isOk");
                object[] args = { text };
                // The failure text, whether a server err_msg or a network error, is passed to the
                // activity's WebShowLoadError.
                jo.Call("WebShowLoadError", args);
            }

        }));
    }
    //Android调用Unity
    public void AndroidGetUid(string uid)
    {
        Debug.Log("uid~>"+ uid);
        // Kept only for the next AndroidGotoShare call.
        androidUid = uid;
    }
    // Update is called once per frame
    void Update()
    {
    }
}
