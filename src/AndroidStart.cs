/*
 * Acts as the Android entry scene that either opens the main game scene or tears down loaded
 * services, depending on the static state flag. Awake reads the exception-upload flag from the
 * current Android activity. On a first entry, Awake also takes the load type from SetUserInfo and
 * sets the screen orientation. Start then either diverts to the more-content scene or the welfare
 * web view, or calls begin after one second. Because state is static and LoadScene sets it to 1, a
 * later entry into this scene skips setup and takes the release path, which clears resources and
 * finishes the activity.
 */
using System.Collections;
using DragonBones;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Android端主加载场景  战斗场景脚本
/// </summary>
public class AndroidStart : AndroidMonoBehaviour
{
    /// <summary>
    /// Static so it survives scene changes; only LoadScene moves it from 0 to 1, and nothing here
    /// sets it back.
    /// </summary>
    public static int state = 0; //0 表示进时加载 1表示加载完成
    /// <summary>
    /// Stays 0 unless Awake runs while state is 0; values 1 and 2 are handled in Start, and 3 is
    /// checked in LoadScene.
    /// </summary>
    private int loadStyle = 0;   //加载类型  0表示从一级页面进入 1表示 从三级页面进入 2表示用户点击福利按钮进入
    public GameObject gameObj;
    private GameObject canvasPopup;
    private AsyncOperation mAsyncOperation;


    private void Awake()
    {



        getUpLoadExceptionValue();
        if (state == 0)
        {

            // Only done on a first entry; on later entries loadStyle stays 0, so Start neither
            // creates a GameManager nor opens other content.
            loadStyle = SetUserInfo("");

            changeScreenOrientation();
        }
    }

    /// <summary>
    /// <para>适配BBK K5 切换横竖屏。</para>
    /// <para>BBK K5 设置了完全支持方向后会限制竖屏，这样强制切换水平方向</para>
    /// </summary>
    private void changeScreenOrientation()
    {

        // Both substrings must appear in the brand, so a brand containing BBK but not K5 takes the
        // auto-rotate branch.
        if (AppConst.DeviceBrand.Contains("BBK") && AppConst.DeviceBrand.Contains("K5"))
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }

        else
        {
            // Auto-rotation is allowed only between the two landscape orientations.
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }


    }

    void Start()
    {
        initGameManager();
        // The delayed load runs only when no other content was opened.
        if (!isLoadOtherContent())
        {
            StartCoroutine(BeginLoad());
        }
    }

    private void initGameManager()
    {
        // Only for load type 1, and only if no object named GameManager exists yet, so entering
        // again does not duplicate it.
        if (loadStyle == 1 && GameObject.Find("GameManager") == null)
        {
            GameObject gameManager =
                Instantiate(Resources.Load<GameObject>("Prefabs/GameManager"));
            gameManager.name = "GameManager";
        }
    }


    //等待一秒  开始加载
    IEnumerator BeginLoad()
    {
        yield return new WaitForSeconds(1);
        begin();
    }

    private void begin()
    {
        // State 0 loads the next scene; state 1 means this scene was entered again after a load,
        // so everything is released and the activity is closed.
        if (state == 0)
        {
            StartCoroutine(LoadScene());
        }
        else if (state == 1)
        {
            RemoveResources();
            InvokeAndroidMethod("finishActivity", "", false);
        }
    }

    /// <summary>
    /// 加载游戏场景场景
    /// </summary>
    private IEnumerator LoadScene()
    {
        // Set before loading so that a later entry into this scene takes the release path in
        // begin.
        state = 1;
        int categoryId = InvokeAndroidField("category_id");
        string sceneName = "SchoolScene";
        // Load type 3 gives OrderScene. Otherwise, a category id of -1 keeps SchoolScene, and
        // channel 13 with category -13 gives OrderScene. Any other id, e.g. 5, gives LevelScene
        // with CategoryId set to 5.
        if (loadStyle == 3)
        {
            sceneName = "OrderScene";
        }
        else if (categoryId != -1)
        {
            if (AppConst.channel_id_Android == 13 && categoryId == -13)
            {
                sceneName = "OrderScene";
            }
            else
            {
                sceneName = "LevelScene";
                LevelService.getInstance().CategoryId = categoryId;
            }
        }
        mAsyncOperation = SceneManager.LoadSceneAsync(sceneName);
        mAsyncOperation.allowSceneActivation = true;
        yield return mAsyncOperation;
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    private void RemoveResources()
    {
        // The DragonBones factory is cleared off the main thread; a failure there is logged on the
        // main thread and does not stop the next step.
        Loom.RunAsync(() =>
        {
            try
            {
                UnityFactory.factory.Clear(true);
            }
            catch (System.Exception ex)
            {
                System.Exception newEx = new System.Exception("MainLoadingSceneBehaviour_RemoveResources_RunAsync异常", ex);
                Loom.QueueOnMainThread(() =>
                {
                    Debug.LogException(newEx);
                });
            }
            // Singleton teardown is queued to the main thread after the clear attempt; an
            // exception from one DestoryInstance skips the calls after it.
            Loom.QueueOnMainThread(() =>
            {
                try
                {
                    AssetBundleManager.DestoryInstance();
                    SceneBundleManager.DestoryInstance();
                    ProgressService.DestoryInstance();
                    UserService.DestoryInstance();
                    LevelResService.DestoryInstance();
                    LevelService.DestoryInstance();
                    ProgressService.DestoryInstance();
                    Membership.DestoryInstance();

                    AppDomainBll.DestoryInstance();


                }
                catch (System.Exception ex)
                {
                    Debug.LogException(new System.Exception("MainLoadingSceneBehaviour_RemoveResources_QueueOnMainThread异常", ex));
                }
            });
        });
    }
    

    private bool isLoadOtherContent()
    {
        // Returning true tells Start that other content was opened, which suppresses the normal
        // delayed scene load.
        if (loadStyle == 1)
        {
            SceneManager.LoadScene("MoreScene");
            return true;
        }
        else if (loadStyle == 2)
        {

            // Requires a Camera on this object and an active object named CanvasPopup; otherwise
            // these lines throw.
            Camera cameraComponent = GetComponent<Camera>();
            cameraComponent.backgroundColor = Color.white;
            canvasPopup = GameObject.Find("CanvasPopup");
            canvasPopup.GetComponent<Canvas>().scaleFactor = ApplicationUtil.GetScaleFactor();
            gameObj.SetActive(false);
            GameObject webViewObject = Instantiate(Resources.Load<GameObject>("Prefabs/Protocol/ProtocolNewWebView"), canvasPopup.transform);

            Debug.Log("fuck isLoadOtherContent loadStyle == 2");
            RectTransform rect = webViewObject.GetComponent<RectTransform>();
            // Zero offsets stretch the web view to fill its parent canvas.
            rect.offsetMin = new Vector2(0, 0);
            rect.offsetMax = new Vector2(0, 0);
            webViewObject.transform.localPosition = new Vector3(0, 0, 0);
            webViewObject.transform.localScale = Vector3.one;
            ProtocolNewWebView protocolNewWebView = webViewObject.GetComponent<ProtocolNewWebView>();
            string url =  "https://portal.example/site/activity?channel_id=" + AppConst.channel_id_Android;
            // The user id is appended only when it is positive.
            if(Membership.Instance.UserId>0){
                url = url + "&user_id=" + Membership.Instance.UserId;
            }
            protocolNewWebView.protocolURL = url;
            // Closing the web view finishes the Android activity through ProtocolCallBack.
            protocolNewWebView.ActionClose = ProtocolCallBack;
        	protocolNewWebView.titleText.text = "福利中心";
            protocolNewWebView.StartLoadWebView();
            return true;
        }

        return false;

    }


    void ProtocolCallBack()
    {
        Debug.Log("用户点击关闭按钮");
        InvokeAndroidMethod("finishActivity", "", false);
    }

    private void getUpLoadExceptionValue()
    {
        try
        {
            // Asks the current Unity Android activity whether exceptions should be uploaded; if
            // the Java call fails, the error is logged and AppConst.IsUpLoadException keeps its
            // previous value.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AppConst.IsUpLoadException = jo.Call<bool>("isNeedUpLoadException");
        }
        catch (System.Exception ex)
        {

            Debug.LogException(ex);
        }

    }


}
