/*
 * Handles the buttons of one recommended app. Start picks a sprite by install state.
 * ClickExperience either opens the level download panel or, when the level's resources are already
 * downloaded, loads the first scene directly. ClickBuy sends Android users to a WeChat mini
 * program or a web page in GiftScene, and ClickDownload goes to the app. Missing resource info
 * triggers a refetch of the list into RecommendResService.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 推荐页按钮
/// </summary>
public class AppRecommendButtonClick : MonoBehaviour {
	public Image SrartImg;
	public AppRecommendType appRecommendType;
	private bool isIns;
	// Use this for initialization
	void Start () {
		if (AppListService.getInstance ().CheckAppInstall (appRecommendType)) {
			changeSprite (SrartImg, 4);
		} else {
			changeSprite (SrartImg, 2);
		}
	}
	/// <summary>
	/// The sprite path is "Sprites/2000" plus the tag, so tag 4 loads Sprites/20004 and tag 2 loads
	/// Sprites/20002.
	/// </summary>
	private void changeSprite(Image image,int tag){
		Sprite sp = Resources.Load<Sprite>("Sprites/2000"+tag);
		image.sprite = sp;
	}
	public void ClickExperience() {
		Debug.Log("ClickExperience");
		// This is the same AppRecommendHelper.LevelId that AppLevelDownload reads in Awake, so the
		// spawned panel downloads this level.
		int levelId = AppRecommendHelper.LevelId;
		RecommendResInfo resInfo = RecommendResService.getInstance().GetResInfo(levelId);
		// With no info the list is refetched and the click ends, so the user must tap again once
		// the list has arrived.
		if (resInfo == null) {
			ReRequestResInfo();
			return;
		}
		bool isDownloadComplete = false;
		if (resInfo != null && resInfo.DownloadStatus == DownloadStatus.DownloadComplete)
        {
			isDownloadComplete = true;
		}
		if(!isDownloadComplete){
			// The panel is placed under the object named Canvas; offsets of -10 and +10 extend it
			// 10 units past its anchor rectangle on every side.
			GameObject commonDownloadUi = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/AppLevelDownload"), GameObject.Find("Canvas").transform);
			RectTransform rect = commonDownloadUi.GetComponent<RectTransform>();
			rect.offsetMin = new Vector2(-10, -10);
			rect.offsetMax = new Vector2(10, 10);
			rect.localScale = new Vector3(1, 1, 1);
		}else{
			AppRecommendHelper.LoadFirstScene();
		}
	}

	public void ClickBuy() {
		Debug.Log("ClickBuy");
		AppInfo appInfo = AppListService.getInstance().GetInfo(AppRecommendHelper.appType);
		if (appInfo == null) {
			GameManager.Instance.ShowMsg("未找到此应用的信息");
			return;
		}
		string minaId = appInfo.MinaId;
		string minaPath = appInfo.MinaPath;
		string WebUrl = appInfo.WebUrl;
		string linkType = "";
		bool isMina = appInfo.EnableMina;
		// Only Android is handled. The current Unity activity is asked whether WeChat is
		// installed, and the mini program is launched only when the app info enables it and WeChat
		// is present. Otherwise the web page opens in GiftScene, with GoBackForWeb naming the
		// scene to return to.
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
			AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity");  
			bool isInstall = jo.Call<bool>("IsInstalled","Wechat");  
			Debug.Log("checkWeixinInstall >>>"+isInstall); 
			if(isMina == true && isInstall == true){
				string[] minaParams = {minaId,minaPath};
				jo.Call("WXLaunchMiniProgram",minaParams);  
			}else{
				ApplicationUtil.linkType = linkType;
				ApplicationUtil.webviewUrl = WebUrl;
				ApplicationUtil.GoBackForWeb = "AppRecommendDetails";
				SceneManager.LoadScene("GiftScene");
			}
		} 
	}
	/// <summary>
	/// 由于没获取到资源信息，如果要重新请求
	/// </summary>
	private void ReRequestResInfo() {
		GameManager.Instance.ShowLoading("未获取到资源信息,正在重新加载资源...");
		RecommendDal dal = new RecommendDal();
		// The coroutine runs on GameManager, so it is not tied to this button's lifetime.
		GameManager.Instance.StartCoroutine(dal.GetResList((isOk, msg, resInfoList) => {
			GameManager.Instance.HideLoading();
			if (isOk) {
				CommonCacheTimeInfo timeInfo = CommonCacheTimeService.getInstance().CacheTime;
				// On success the local cache time is set to the server's value and saved, and the
				// new list is handed to RecommendResService.
				timeInfo.LocalAppRecommendPackage = timeInfo.AppRecommendPackage;
				CommonCacheTimeService.getInstance().SaveConfig();
				RecommendResService.getInstance().UpdateList(resInfoList);
			} else {
				GameManager.Instance.ShowMsg("获取资源信息失败");
			}
		}));
	}

	public void ClickDownload() {
		AppRecommendHelper.GoToApp (appRecommendType);
	}
	// Update is called once per frame
	void Update () {
	}
}
