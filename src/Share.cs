/*
 * Shows a share panel under a given parent and forwards the stored share content to methods on the
 * current Android activity. ShowShareUrlUI and ShowShareImageUI record the content and a type, "1"
 * for a link and "2" for an image, then build the panel once from a prefab; later calls only
 * reactivate it, keeping its first parent. Because the button handlers read the fields when
 * clicked, the latest Show call decides what is shared. The three public methods with parameters
 * call the same native methods directly, using their arguments and not the stored fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class Share : MonoBehaviour{

    /// <summary>
    /// Created on the first Show call and reused after that; chooseBtnClick only hides it.
    /// </summary>
    private GameObject shareUI;

    /// <summary>
    /// These four fields hold the content from the latest Show call, read by the button handlers.
    /// </summary>
    private string shareUrl;
    private string shareTitle;
    private string shareDescription;
    private string shareThumbImageUrl;
    //保存上一次请求的分享类型
    private int shareingType;

	void Start () {
	
	}

	void Update () {
	
	}
	/// <summary>
	/// 展示分享回答问题的UI
	/// </summary>
	public void ShowShareUrlUI(GameObject parent,string url,string title,string description,string thumbImageUrl)
	{
        shareUrl = url;
        shareTitle = title;
        shareDescription = description;
        shareThumbImageUrl = thumbImageUrl;
        //1代表url分享，2代表图片分享
        shareingType = 1;
        // An existing panel is only reactivated, so its parent stays the one given on the first
        // call.
        if (shareUI)
        {
            shareUI.SetActive(true);
            return;
        }
        GameObject shareUIPrefab = Resources.Load<GameObject>("Prefabs/Share/Share");
        if (!shareUIPrefab)
        {
            Debug.Log("shareUIPrefab->null");
        }
        shareUI = GameObject.Instantiate(shareUIPrefab);
        RectTransform rectTransform = shareUI.GetComponent<RectTransform>();
        // Setting the parent after Instantiate keeps the prefab's world transform, so the anchored
        // position and scale are set again below.
        rectTransform.transform.parent = parent.transform;
        // Zero x and y with z 90 places the panel at its parent's anchor point.
        rectTransform.anchoredPosition3D = new Vector3(0f, 0f, 90f);
        rectTransform.localScale = new Vector3(1f, 1f, 1f);
        // Listeners are added only when the panel is built, so each button has exactly one
        // handler.
        rectTransform.transform.Find("wxpy").GetComponent<Button>().onClick.AddListener(wxpyBtnClick);
        rectTransform.transform.Find("wxpyq").GetComponent<Button>().onClick.AddListener(wxpyqBtnClick);
        rectTransform.transform.Find("choose").GetComponent<Button>().onClick.AddListener(chooseBtnClick);
        rectTransform.transform.Find("qq").GetComponent<Button>().onClick.AddListener(qqBtnClick);
    }
	/// <summary>
	/// 展示展示图片的UI
	/// </summary>
	public void ShowShareImageUI(GameObject parent,string url)
	{
        Debug.Log("ShowShareImageUI 1"+parent.name);
        Debug.Log("ShowShareImageUI 2" + url);
        shareUrl = url;
        // Image shares send empty title, description and thumbnail to the native side.
        shareTitle = "";
        shareDescription = "";
        shareThumbImageUrl = "";
        shareingType = 2;
        if (shareUI)
        {
            Debug.Log("ShowShareImageUI 3" + url);
            shareUI.SetActive(true);
            return;
        }
        Debug.Log("ShowShareImageUI 4" + url);
        GameObject shareUIPrefab = Resources.Load<GameObject>("Prefabs/Share/Share");
        shareUI = GameObject.Instantiate(shareUIPrefab);
        RectTransform rectTransform = shareUI.GetComponent<RectTransform>();
        rectTransform.transform.parent = parent.transform;
        rectTransform.anchoredPosition3D = new Vector3(0f, 0f, 90f);
        rectTransform.localScale = new Vector3(1f, 1f, 1f);
        rectTransform.transform.Find("wxpy").GetComponent<Button>().onClick.AddListener(wxpyBtnClick);
        rectTransform.transform.Find("wxpyq").GetComponent<Button>().onClick.AddListener(wxpyqBtnClick);
        rectTransform.transform.Find("choose").GetComponent<Button>().onClick.AddListener(chooseBtnClick);
        rectTransform.transform.Find("qq").GetComponent<Button>().onClick.AddListener(qqBtnClick);
    }

    private void qqBtnClick()
    {
        // Gets the running activity through UnityPlayer.currentActivity and calls its "qqShare"
        // method with the stored type as a string.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("qqShare", shareingType.ToString(), shareUrl, shareTitle, shareDescription, shareThumbImageUrl);
        }
    }
    private void chooseBtnClick()
    {
        // Hides the panel without destroying it, so the next Show call reuses it.
        shareUI.SetActive(false);
    }
    private void wxpyqBtnClick()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The last argument "1" is what separates this button from wxpyBtnClick, which sends
            // "0" to the same "weChatShare" method.
            jo.Call("weChatShare", shareingType.ToString(), shareUrl, shareTitle, shareDescription, shareThumbImageUrl, "1");
        }
    }
    private void wxpyBtnClick()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("weChatShare", shareingType.ToString(), shareUrl, shareTitle, shareDescription, shareThumbImageUrl, "0");
        }
    }

    /// <summary>
    /// native回调函数
    /// </summary>
    public void wxpyqShareBtnClick(int shareingType, string shareUrl, string shareTitle = "", string shareDescription = "", string shareThumbImageUrl = "")
	{
		Debug.Log("分享到微信朋友圈");
		// The parameters shadow the fields of the same names, so this call ignores any content
		// stored by a Show call.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("weChatShare", shareingType.ToString(), shareUrl, shareTitle, shareDescription, shareThumbImageUrl, "1");
		}
	}
    /// <summary>
    /// native回调函数
    /// </summary>
    public void wxpyShareBtnClick(int shareingType, string shareUrl, string shareTitle = "", string shareDescription = "", string shareThumbImageUrl = "")
    {
        Debug.Log("分享到微信朋友");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Same call as wxpyBtnClick but built from the arguments; the optional strings default
            // to empty.
            jo.Call("weChatShare", shareingType.ToString(), shareUrl, shareTitle, shareDescription, shareThumbImageUrl, "0");
        }
    }
    /// <summary>
    /// native回调函数
    /// </summary>
    public void QQShareBtnClick(int shareingType, string shareUrl, string shareTitle = "", string shareDescription = "", string shareThumbImageUrl = "")
    {
        Debug.Log("分享到QQ朋友");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Passes the arguments on to "qqShare" in the same order that qqBtnClick uses.
            jo.Call("qqShare", shareingType.ToString(), shareUrl, shareTitle, shareDescription,shareThumbImageUrl);
        }
    }
}
