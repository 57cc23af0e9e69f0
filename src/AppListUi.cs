/*
 * Builds a horizontally scrolling list of other apps and lets the user open a full-screen image
 * gallery, play a video or start a download for each one. Start fetches the list through
 * AppListDal, drops the running app's own entry, lays out one card per app and wires every card
 * button to OnClick. OnClick picks the action from the clicked button's name and finds the app
 * through the card's name. Going back, or the end of a video, destroys the gallery children and
 * restores the main page and camera through Adaptation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class AppListUi : MonoBehaviour
{

    public Canvas MainCanvs;
    public RectTransform rectViewport;
    public RectTransform rectScrollContent;
    public VideoPlayer Vp;
    public GameObject AppContent;
    public PageControl pageControl;
    public LanbetroCommom.PageView pageView;

    //Main和Img所有页面
    public GameObject MainPage;
	public GameObject ImgPage;

	public GameObject Title_img;
    private bool VideoPlaying = false;
    private int pageSize;
	/// <summary>
	/// Number of gallery pages built by the last ImgsInit call; it sizes the page indicator and
	/// bounds the image load loop.
	/// </summary>
	private int Img_Length;
    private IList<string> ImgUrl_List;
    /// <summary>
    /// Package names in card order; OnClick relies on an index here pointing at the same entry in
    /// appListInfos.
    /// </summary>
    private IList<string> packageNameList;
    private IList<Sprite> Details_Imgs;
    private IList<AppListInfo> appListInfos;
    private AppListDal appListDal;

    void Awake () {
        Adaptation ();
        // Looks up the player by the scene object named Video, replacing any value assigned in the
        // inspector.
        Vp = GameObject.Find ("Video").GetComponent<VideoPlayer> ();
		appListInfos = new List<AppListInfo>();
		ImgUrl_List = new List<string>();
		packageNameList = new List<string>();
    }

    void Start()
    {
		float h = Screen.height;
		float w = Screen.width;

		float f = h / w ;

		// The height-to-width ratio picks the layout. Above 0.7 counts as tablet-like, 0.5 to 0.7
		// as mid, and below 0.5 as wide.
		if(f > 0.7){

			Title_img.GetComponent<RectTransform> ().anchoredPosition = new Vector3 (-265, 236);
		}

		if(0.5 <= f && f < 0.7){
			Title_img.GetComponent<RectTransform> ().anchoredPosition = new Vector3 (-137, 236);

		}

        appListDal = new AppListDal();

        GameManager.GetInstance().ShowLoading("正在加载");
        // The callback runs when the list request finishes; the loading overlay shown just above
        // is hidden whether the request succeeded or failed.
        StartCoroutine(appListDal.GetList((bool IsOk, string Text, IList<AppListInfo> appListInfos) => {
            GameManager.GetInstance().HideLoading();

            if (IsOk)
            {
                // Removes the entry whose package name matches Application.identifier, so the
                // running app is not offered as a card.
                for (int i = 0; i < appListInfos.Count; i++)
                {
                    AppListInfo appListInfo = appListInfos[i];
                    if (appListInfo.package_name.Equals(Application.identifier))
                    {
                        appListInfos.Remove(appListInfo);
                    }
                }


				this.appListInfos = appListInfos;

				// Each card takes a 444-unit stride plus a 20-unit gap after a 74-unit left
				// margin; for 3 apps the content is 74 + 3 × 464 = 1466 wide and the cards sit at
				// x = 74, 538 and 1002.
				float main_content_length = 20 * appListInfos.Count + 444 * appListInfos.Count;

				AppContent.GetComponent<RectTransform>().sizeDelta = new Vector2(74 + main_content_length, 720);


				for (int i = 0; i < appListInfos.Count; i++)
                {
                    GameObject cardPrefab = Resources.Load<GameObject>("Prefabs/AppList/List_0");
                    GameObject list_obj = null;
                    list_obj = GameObject.Instantiate(cardPrefab);
                    list_obj.transform.parent = AppContent.transform;
                    list_obj.transform.localScale = Vector3.one;
					list_obj.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(74 + 20 * i + 444 * i, -137, 0f);
					// Naming the card after its package is what lets OnClick and
					// InstallAppReceiverBroadcast find the app from a button's parent or by
					// package name.
					list_obj.name = appListInfos[i].package_name;
                    packageNameList.Add(appListInfos[i].package_name);
                    AsyncImageBehaviour.GetInstance().SetImage(appListInfos[i].image, list_obj.transform.Find("bg").gameObject.GetComponent<Image>());
                    // Only cards with status 1 get click listeners and have their image and
                    // download buttons activated; other cards are left as the prefab builds them.
                    if (appListInfos[i].status == 1)
                    {
                        list_obj.transform.Find("ImageBt").gameObject.GetComponent<Button>().onClick.AddListener(() => {
                            OnClick();
                        });
                        list_obj.transform.Find("ImageBt").gameObject.SetActive(true);
                        list_obj.transform.Find("VideoBt").gameObject.GetComponent<Button>().onClick.AddListener(() => {
                            OnClick();
                        });
                        // With an empty video URL the video button is left as the prefab has it,
                        // and the image and download buttons move to (89, -433) and (245, -433)
                        // instead.
                        if (!appListInfos[i].video_url.Equals(""))
                        {
                            list_obj.transform.Find("VideoBt").gameObject.SetActive(true);
                        }
                        else
                        {
							list_obj.transform.Find("ImageBt").gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2(89, -433);
							list_obj.transform.Find("DownBt").gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2(245, -433);
                        }
                        list_obj.transform.Find("DownBt").gameObject.GetComponent<Button>().onClick.AddListener(() => {
                            OnClick();
                        });
                        list_obj.transform.Find("DownBt").gameObject.SetActive(true);
                    }
                }

                // Runs after the card loop, so the installed-app check receives the complete
                // package list.
                IsInstallPackageName();
            }
            else
            {
                GameManager.GetInstance().ShowMsg("数据加载失败：" + Text);
            }
        }));

        // Looping is on, yet OnFinish stops the player at the first loop point and returns to the
        // list.
        Vp.isLooping = true;
        Vp.loopPointReached += OnFinish;
		// Tall screens, with a ratio above 0.7, fit the video to the screen width.
		if(f > 0.7f){
			Vp.aspectRatio = VideoAspectRatio.FitHorizontally;
		}
    }

    void Update () {

    }

    public void OnClick() {
        // All card buttons and the back button share this handler, so the case is picked from the
        // selected object's name; for card buttons the parent is the card, whose name is the
        // package name.
        GameObject btnClick = EventSystem.current.currentSelectedGameObject;
        switch (btnClick.name) {
            case "ImageBt":
                int index = packageNameList.IndexOf(btnClick.transform.parent.name);
                ImgsInit(index);
                break;
            case "VideoBt":
                int videoIndex = packageNameList.IndexOf(btnClick.transform.parent.name);
                VideoInit(videoIndex);
                break;
            case "DownBt":
                int downIndex = packageNameList.IndexOf(btnClick.transform.parent.name);
                string package_name = btnClick.transform.parent.name;
                string ios_download_url = appListInfos[downIndex].ios_download_url;
                string and_download_url = appListInfos[downIndex].android_download_url;
                GoAppDownload(downIndex,package_name, and_download_url, ios_download_url);
                break;
            case "btnBack":
                // On the main page, back calls the Android activity's finishActivity method
                // instead of navigating.
                if (MainPage.activeSelf)
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("finishActivity");
                    return;
                }

                // Otherwise leaves the gallery or video: resets the pager to page 0 and the canvas
                // to the 1559×720 design size, then destroys the page indicator and gallery images
                // so the next ImgsInit starts from an empty container.
                pageView.pageTo(0);
                MainCanvs.GetComponent<RectTransform>().sizeDelta = new Vector2(1559,720);
                Transform tranParent = pageControl.transform;
                int ControlsumChildren = tranParent.childCount;
                for (int i = 0; i < ControlsumChildren; i++)
                {
                    Destroy(tranParent.GetChild(i).gameObject);
                }
                int ImgPagesum_Children = ImgPage.transform.GetChild(0).GetChild(0).childCount;
		
				for (int i = 0; i < ImgPagesum_Children; i++)
                {
                    Destroy(ImgPage.transform.GetChild(0).GetChild(0).GetChild(i).gameObject);
                }
                ImgPage.SetActive(false);
                if (Vp.isPlaying)
                {
                    Vp.Stop();
                }
                Adaptation();
                MainPage.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Looks the card up by package name and changes its download button text once that package is
    /// reported installed; names with no card are ignored.
    /// </summary>
    public void InstallAppReceiverBroadcast(string pkgName)
    {
        Transform mTransform = AppContent.transform.Find(pkgName);
        if (mTransform != null)
        {
            mTransform.Find("DownBt").Find("Text").gameObject.GetComponent<Text>().text = "进入应用";
        }
    }

    /// <summary>
    /// 第一次检查本地应用列表是否安装
    /// </summary>
    private void IsInstallPackageName()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        //传给java的是数组副本，原List对象的内容不会被改变
        string[] mObject = new string[packageNameList.Count];//copy packageNameList size

        packageNameList.CopyTo(mObject, 0);//copy packageNameList content

        Debug.Log("fuck mObject size="+ mObject.Length + ",packageNameList.Count="+ packageNameList.Count);

        for (int i = 0; i < mObject.Length; i++)
        {
            Debug.Log(i +" fuck mObject =" + mObject[i]);
        }

        // The array is cast to object so Call receives it as one argument, rather than taking its
        // strings as the whole params argument list.
        jo.Call("activityUtilsInvoke", "checkAppsInstall", (object)mObject);

    }

    private void GoAppDownload(int down_index, string package_name, string and_url, string ios_url)
    {
        // Records a click for the app's id before leaving; the stats coroutine is started without
        // waiting for it.
        int appId = appListInfos[down_index].appId;
        StartCoroutine(AssistService.getInstance().AppListClickStats(appId));
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // On Android the native goToScore helper receives the package name, the Android URL
            // and an empty third value; other platforms just open the non-Android URL.
            string[] value = { package_name, and_url, ""};
            jo.Call("activityUtilsInvoke", "goToScore", (object)value);
        }
        else
        {
            Application.OpenURL(ios_url);
        }
    }

    private void ImgsInit(int Obj_index)
    {
		ImgUrl_List.Clear ();
        GameObject Widget = Resources.Load<GameObject>("Prefabs/AppList/Image");
        GameObject WidgetObj = null;

		// The height-to-width ratio picks one of three image sets: above 0.7 uses images3 at
		// 1024×768, below 0.5 uses images2 at a 1559 stride and height 720, and 0.5 up to 0.7 uses
		// images1 at 1280×720. The container width is page width times image count, so 4 images in
		// the mid layout give 5120.
		float h = Screen.height;
		float w = Screen.width;
		float f = h / w ;

		Debug.Log ("f: " + f);

		//整体内容宽度
		if(f > 0.7)
		{
			MainCanvs.GetComponent<RectTransform>().sizeDelta = new Vector2(1024,768);
			ImgPage.transform.GetChild (0).GetChild (0).GetComponent<RectTransform> ().sizeDelta = new Vector2(1024 * appListInfos[Obj_index].images3.Count,768);
			Img_Length = appListInfos[Obj_index].images3.Count;
		}

		// In the wide layout the canvas size and the prefab's own size are kept; only the
		// container width and the page positions are set.
		if(f < 0.5){
			ImgPage.transform.GetChild (0).GetChild (0).GetComponent<RectTransform> ().sizeDelta = new Vector2(1559 * appListInfos[Obj_index].images2.Count,720);
			Img_Length = appListInfos[Obj_index].images2.Count;
		}

		if(0.5 <= f && f < 0.7){
			MainCanvs.GetComponent<RectTransform>().sizeDelta = new Vector2(1280,720);
			ImgPage.transform.GetChild (0).GetChild (0).GetComponent<RectTransform> ().sizeDelta = new Vector2(1280 * appListInfos[Obj_index].images1.Count,720);
			Img_Length = appListInfos[Obj_index].images1.Count;

		}
		//index 多图整体scrollview \ 每张图大小


		for (int i = 0; i < Img_Length; i++) {

			if(Img_Length != 0){

				// Each page is placed at i times the page width, so page 2 in the mid layout
				// starts at x = 2560.
				WidgetObj = GameObject.Instantiate(Widget);

				WidgetObj.transform.parent = ImgPage.transform.GetChild (0).GetChild (0);

				WidgetObj.transform.localScale = Vector3.one;
				if(f > 0.7)
				{
					WidgetObj.GetComponent<RectTransform>().sizeDelta = new Vector2(1024,768);
					WidgetObj.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(i * 1024, 0, 0);
					ImgUrl_List.Add (appListInfos [Obj_index].images3 [i]);
				}

				if(f < 0.5){
					WidgetObj.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(i * 1559, 0, 0);
					ImgUrl_List.Add (appListInfos [Obj_index].images2 [i]);
				}

				if(0.5 <= f && f < 0.7){
					WidgetObj.GetComponent<RectTransform>().sizeDelta = new Vector2(1280,720);
					WidgetObj.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(i * 1280, 0, 0);
					ImgUrl_List.Add (appListInfos [Obj_index].images1 [i]);
				}
			}
		}

		// The camera goes back to the origin, undoing the horizontal offset Adaptation applied for
		// the list.
		MainPage.SetActive (false);
		GameObject.Find ("Main Camera").transform.position = Vector3.zero;
		ImgPage.SetActive (true);
		pageView.OnPageChanged = this.pageChanged;
		pageView.BindingData ();
		Debug.Log ("Img_Length: " + Img_Length);
		pageControl.BindingPage (Img_Length);
		// Child i of the container is taken to be page i, which holds because back and OnFinish
		// destroyed the previous pages; the first child of each page is hidden once its image is
		// requested.
		for (int i = 0; i < Img_Length; i++) {
			AsyncImageBehaviour.GetInstance ().SetImage (ImgUrl_List[i] , ImgPage.transform.GetChild(0).GetChild(0).GetChild (i).GetComponent<Image> ());
			ImgPage.transform.GetChild(0).GetChild(0).GetChild (i).transform.GetChild (0).gameObject.SetActive (false);
		}
    }

    private void VideoInit(int index) {

		// Plays the app's video and hides the main page; the gallery stays hidden, and leaving
		// goes through OnFinish or the back button.
		Vp.url = appListInfos [index].video_url;

		Debug.Log ("fuck video url=" + Vp.url);

		Vp.Play ();
		GameObject.Find ("Main Camera").transform.position = Vector3.zero;
		MainPage.SetActive (false);
    }

    /// <summary>
    /// Centres the 1559-wide design on screens that show less of it. The scale factor is screen
    /// height over 720, so a 1920×1080 screen shows 1920 / 1.5 = 1280 design units; half of the
    /// hidden 279, that is 139.5, moves the camera to x = -1.395. The viewport is then sized to the
    /// visible 1280 by 720 from its left and bottom edges.
    /// </summary>
    private void Adaptation() {
        float scaleFactor = ApplicationUtil.GetScaleFactor(); // 当前缩放系数
        float notShowSpace = (ApplicationUtil.DesignWidth - Screen.width / scaleFactor) * 0.5f;
		GameObject.Find ("Main Camera").transform.position = new Vector3(-notShowSpace/100, 0, -10);

        rectViewport.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, Screen.width / ApplicationUtil.GetScaleFactor());
        rectViewport.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, 0, 720);
    }

    /// <summary>
    /// Downloads an image and sets it on img's Image as a sprite pivoted at its bottom-left corner;
    /// the loading overlay is hidden on an error or after the sprite is set.
    /// </summary>
    private IEnumerator GetImage(string url, GameObject img)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (www.texture != null)
            {
                Texture2D texture = www.texture;

                Sprite spr = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0f, 0f));
                img.GetComponent<Image>().sprite = spr;
                GameManager.GetInstance().HideLoading();
            }
        }
        else
        {
            GameManager.GetInstance().HideLoading();
        }
    }

    /// <summary>
    /// Forwarded from pageView so the page indicator follows the page shown.
    /// </summary>
    private void pageChanged(int index)
    {

        Debug.Log("pageChange index=" + index);
        pageControl.pageChanged(index);
    }

    /// <summary>
    /// Runs at the video's loop point: stops playback and repeats the teardown done by back, except
    /// for resetting the pager and canvas size.
    /// </summary>
    private void OnFinish(VideoPlayer Vp)
    {
        Vp.Stop();

        Transform tranParent = pageControl.transform;

		int ControlsumChildren = tranParent.childCount;

		for (int i = 0; i < ControlsumChildren; i++)
        {
            Destroy(tranParent.GetChild(i).gameObject);
        }

        int ImgPagesum_Children = ImgPage.transform.GetChild(0).GetChild(0).childCount;

		for (int i = 0; i < ImgPagesum_Children; i++)
        {
            Destroy(ImgPage.transform.GetChild(0).GetChild(0).GetChild(i).gameObject);
        }
        ImgPage.SetActive(false);

        Adaptation();
        MainPage.SetActive(true);
    }
}
