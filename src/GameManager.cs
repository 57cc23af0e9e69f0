/*
 * Acts as a persistent UI hub on a Canvas object named "GameManager". Awake keeps it across scene
 * loads, scales the canvas and caches the popup components found among its children: message box,
 * loading, back button, parental gate and progress. Start records the first install date and fires
 * the startup service requests. Most public methods only forward to one of those cached children,
 * so callers reach each shared popup through Instance, and those methods need Awake to have run
 * first. Transition and network-alert prefabs are instead instantiated under this object on
 * demand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Filled lazily by Instance, not by Awake, so it stays null until the first read finds the
    /// object by name.
    /// </summary>
    private static GameManager _instance;
    private ExceptionBehaviour exceptionBehaviour;
    private MessageBoxBehaviour messageBoxBehaviour;
    private LoadingBehaviour loadingBehaviour;
    private GameBackBehaviour gameBackBehaviour;
    private ParentalgateUI parentalgateUI;
    private ProgressUI progressUI;
    private GameObject transition;
    public bool IsShowTransition;
    private float triggerTimer;
    private float intervalTime;
    private TransitionBehaviour transitionBehaviour;

    public static GameManager GetInstance()
    {
        // Alias for Instance, so both access styles resolve to the same cached component.
        return GameManager.Instance;
    }

    public static GameManager Instance
    {
        get {
            // The scene lookup runs only while the cache is empty; if no active object named
            // "GameManager" exists, or it lacks this component, null is returned and the lookup is
            // retried on the next read.
            if(_instance == null)
            {
                GameObject gameManagerObject = GameObject.Find("GameManager");
                if(gameManagerObject != null )
                {
                    _instance = gameManagerObject.GetComponent<GameManager>();
                }
            }
            return _instance;
        }

    }
    /// <summary>
    /// 销毁gameManager游戏对象和实例对象
    /// </summary>
    public static void DestoryInstance()
    {
        // Acts only when the cache was filled, so if Instance was never read nothing is destroyed
        // even though the object exists.
        if( _instance != null )
        {
            // Destroys whatever object is found by name, not necessarily the cached one; clearing
            // the cache afterwards lets the next Instance read search again.
            Destroy(GameObject.Find("GameManager"));
            _instance = null;
        }
    }


    void Awake()
    {
        // Keeps this object, and with it every child popup cached below, alive when scenes change.
        DontDestroyOnLoad(gameObject);
        // Requires a Canvas on the same object; without one GetComponent returns null and this
        // line throws, so the later setup steps never run.
        this.gameObject.GetComponent<Canvas>().scaleFactor = ApplicationUtil.GetScaleFactor();
        PathHelper.InitPath();

        // The exception component is added at runtime rather than looked up, and its reference is
        // handed out by GetExceptionBehaviour.
        exceptionBehaviour = this.gameObject.AddComponent<ExceptionBehaviour>();

        Loom.Initialize();

        // Children are located by exact name; if one is renamed, Find returns null and the chained
        // GetComponent throws, leaving this and the later fields unset.
        messageBoxBehaviour = this.gameObject.transform.Find("PanelMessage").GetComponent<MessageBoxBehaviour>();
        loadingBehaviour = this.gameObject.transform.Find("PanelLoading").GetComponent<LoadingBehaviour>();
        gameBackBehaviour = this.gameObject.transform.Find("btnGameBack").GetComponent<GameBackBehaviour>();
        parentalgateUI = this.gameObject.transform.Find("ParentalgateUI").GetComponent<ParentalgateUI>();
        progressUI = this.gameObject.transform.Find("PanelProgress").GetComponent<ProgressUI>();


    }
    // Use this for initialization
    void Start()
    {

        triggerTimer = 0;
        intervalTime = 1;

        // The EventSystem is kept alive too, so UI input still reaches the persistent popups after
        // a scene load.
        DontDestroyOnLoad(GameObject.Find("EventSystem"));

        // PlayerPrefs.GetString returns an empty string for a missing key, so the date is written
        // only on the first run and later runs keep it in year-month-day form.
        if (PlayerPrefs.GetString(UserDefaultKey.FirstInstallTime) == null
            || PlayerPrefs.GetString(UserDefaultKey.FirstInstallTime) == "") {
            PlayerPrefs.SetString(UserDefaultKey.FirstInstallTime, DateTime.Now.ToString("yyyy-MM-dd"));
        }

        /* 请求缓存时间播控*/
        CacheTimeService.getInstance().RequestCacheTime();
        /* 请求缓存时间播控*/
        /* 请求缓存时间视频播控*/
        CommonCacheTimeService.getInstance().RequestCacheTime();
        /* 请求缓存时间视频播控*/

        /* App列表应用请求*/
        AppListService.getInstance().RequestList();
        /* App列表应用请求*/
        /* 判断应用是否已安装工具类初始化*/
        AppRecommendHelper.InitAppInstallStatus();
        /* 判断应用是否已安装工具类初始化*/

    }
    public ExceptionBehaviour GetExceptionBehaviour()
    {
        return exceptionBehaviour;
    }
    /// <summary>
    /// True while any of the four modal panels reports itself shown; the back button, transitions
    /// and network alerts are not counted.
    /// </summary>
    public bool HavePopupCanvas()
    {
        if (messageBoxBehaviour.IsShowMsgBox || loadingBehaviour.IsShowLoading || parentalgateUI.IsShowParentalgate || progressUI.IsShowProgress)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Single-button layout; actionCancel runs after the panel hides when that button is clicked.
    /// </summary>
    public void ShowMsg(string msg, Action actionCancel = null, TextAnchor textAlign = TextAnchor.MiddleCenter, string cancelTitle = null, string title = null)
    {
        messageBoxBehaviour.ShowMsgBox(msg, actionCancel, textAlign, cancelTitle, title);
    }
    public void ShowConfirmBox(string msg, Action actionConfirm = null, Action actionCancel = null, TextAnchor textAlign = TextAnchor.MiddleCenter, string leftButtonTitle = null, string rightButtonTitle = null, string title = null)
    {
        messageBoxBehaviour.ShowConfirmBox(msg, actionConfirm, actionCancel, textAlign, leftButtonTitle, rightButtonTitle, title);
    }
    /// <summary>
    /// 加载图片
    /// </summary>
    /// <param name="imageUrl">图片地址</param>
    /// <param name="loadImageCallBack">回调</param>
    public void loadMsgBoxQrcodeImage(string imageUrl, Action<bool> loadImageCallBack)
    {
        messageBoxBehaviour.loadQrcodeImage(imageUrl, loadImageCallBack);
    }
    /// <summary>
    /// 显示微信扫码弹框
    /// </summary>
    /// <param name="callBack"> 点击验证按钮回调方法</param>
    public void showQrcodeMsgBox(Action callBack)
    {
        messageBoxBehaviour.ShowQrcodeBox(callBack);
    }
    public void HideMsgBox()
    {
        messageBoxBehaviour.HideMsgBox();
    }
    /// <summary>
    /// A call with only a message binds to this overload rather than the optional-parameter one
    /// below, so it uses the shared message box, not the NetworkAlert prefab.
    /// </summary>
    public void ShowNetworkAlert(string msg)
    {
        this.ShowMsg(msg);
    }
    public void ShowLoading(string msg)
    {
        loadingBehaviour.ShowLoading(msg);
    }
    public void HideLoading()
    {
        loadingBehaviour.HideLoading();
    }
    public void ShowBtnBack()
    {
        // The parameterless form passes false for alertMsg.
        gameBackBehaviour.ShowBtnBack(false);
    }
	public void ShowBtnBack(bool alertMsg)
	{
        gameBackBehaviour.ShowBtnBack(alertMsg);
    }
    public void ShowBtnBack(Action actionBack, Action actionReset)
    {
        // Overloads without these arguments pass false for noAlertMsg and null for the custom
        // action.
        gameBackBehaviour.ShowBtnBack(actionBack, actionReset,false,null);
    }
    public void ShowBtnBack(Action actionBack, Action actionReset,bool noAlertMsg)
    {
        gameBackBehaviour.ShowBtnBack(actionBack, actionReset, noAlertMsg, null);
    }
    public void ShowBtnBack(Action actionBack, Action actionReset, bool noAlertMsg, Action<GameObject> actionCustom)
    {
        gameBackBehaviour.ShowBtnBack(actionBack, actionReset, noAlertMsg, actionCustom);
    }
    public void SetBtnBackCustom(Action<GameObject> actionCustom)
    {
        gameBackBehaviour.SetBtnBackCustom(actionCustom);
    }
    public void HideBtnBack()
    {
        gameBackBehaviour.HideBtnBack();
    }
    public void HideBtnBackNoStatus()
    {
        gameBackBehaviour.HideBtnBackNoStatus();
    }
    public bool GetIsShowStatus()
    {
        return gameBackBehaviour.GetIsShowStatus();
    }
    public void ShowParentalgate(Action correctAction, Action cancelAction = null, string msg = null)
    {
        parentalgateUI.ShowParentalgate(correctAction, cancelAction, msg);
    }
    /// <summary>
    /// isloading picks the spinner layout when true and the fill-bar layout when false.
    /// </summary>
    public void ShowProgress(string title, string msg, bool isloading)
    {
        progressUI.ShowPanel(title, msg, isloading);
    }
    public void UpdateProgress(float progress)
    {
        progressUI.UpdateProgress(progress);
    }
    public void CloseProgress()
    {
        progressUI.CloseProgress();
    }

    /// <summary>
    /// 显示转场过渡动画
    /// </summary>
    /// <param name="loadingType">转场动画类型</param>
    public void ShowTransition(bool autoTranstion, LoadingType loadingType)
    {
        // The instantiated prefab is kept in transition until it destroys itself after hiding: a
        // call while it still shows finishes that show, a call while it hides makes a new cover.
        if (transition == null || !transition.GetComponent<TransitionBehaviour>().IsShow)
        {
            // The enum name becomes both the prefab path and the object name: a value named X
            // loads "Prefabs/Loading/X".
            string beanName = loadingType.ToString();
            GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/Loading/" + beanName), this.gameObject.transform);
            transition = go;
            go.name = beanName;
            // Sibling index 1 places the cover directly after the first child, so children later
            // in the list are still drawn over it.
            go.transform.SetSiblingIndex(1);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
        else
        {
            // Kept in a field because HideTransition falls back to it when transition is no longer
            // set.
            transitionBehaviour = transition.GetComponent<TransitionBehaviour>();
            if (transitionBehaviour != null && transitionBehaviour.IsShow)
            {
                transitionBehaviour.FinishShowTransition();
            }
        }
    }
    /// <summary>
    /// 关闭转场过渡动画
    /// </summary>
    public void HideTransition()
    {
        // Refreshes the cached behaviour from the current cover; if the cover was destroyed,
        // Unity's overloaded null check makes the stale cached component compare equal to null and
        // nothing runs.
        if (transition != null)
        {
            transitionBehaviour = transition.GetComponent<TransitionBehaviour>();
        }
        if (transitionBehaviour != null)
        {
            // A cover still in its show phase is finished first, so the hide always starts from
            // the fully shown state.
            if (transitionBehaviour.IsShow)
            {
                transitionBehaviour.FinishShowTransition();
            }
            transitionBehaviour.HideTransition();
        }
    }

    /// <summary>
    /// 网络弹框
    /// </summary>
    /// <param name="msg">提示的内容</param>
    /// <param name="alertSettingKey">是否在弹框上显示“不再提示”按钮</param>
    /// <param name="actionConfirm">点击回调</param>
    public void ShowNetworkAlert(string msg, string alertSettingKey = null, Action actionConfirm = null, string audio = null, TextAnchor textAlign = TextAnchor.MiddleCenter, string confirmTitle = null, string title = null)
    {
        //先判断是否已经存在预设体
        if (GameObject.Find("NetworkAlert") != null)
        {
            // Only one alert exists at a time; further calls while one is active are dropped along
            // with their callbacks. GameObject.Find sees only active objects.
            return;
        }
        else
        {
            // Instantiated without a parent and attached afterwards, then zero offsets put the
            // RectTransform edges exactly on its anchors with unit scale.
            GameObject goNetworkAlert = Instantiate(Resources.Load<GameObject>("Prefabs/Common/NetworkAlert"));
            goNetworkAlert.transform.parent = this.gameObject.transform;
            // The fixed name is what the Find guard above looks for.
            goNetworkAlert.name = "NetworkAlert";
            var rectTransform = goNetworkAlert.GetComponent<RectTransform>();
            rectTransform.offsetMin = new Vector2(0, 0);
            rectTransform.offsetMax = new Vector2(0, 0);
            rectTransform.localScale = new Vector3(1, 1, 1);
            NetworkAlertBehaviour networkAlert = goNetworkAlert.GetComponent<NetworkAlertBehaviour>();
            networkAlert.ShowAlert(msg, alertSettingKey, actionConfirm, audio, textAlign, confirmTitle, title);
        }

    }

    public void WaitAction(float second, Action actionCallback)
    {

        // Runs on this persistent object, so the delay survives scene loads; a null actionCallback
        // throws only when the delay ends.
        StartCoroutine(WaitActionEnumerator(second, actionCallback));
    }
    IEnumerator WaitActionEnumerator(float second, Action actionCallback)
    {
        yield return new WaitForSeconds(second);
        actionCallback.Invoke();
    }

    /**
     * 返回是否应用已安装
     */
    public void BackIsInstallation(string isInstallation)
    {
        // Expects a string like "1&3": the first part is the installed flag and the second is cast
        // to AppRecommendType. A missing "&" throws IndexOutOfRangeException and non-numeric parts
        // throw FormatException.
        string[] parts = isInstallation.Split(new string[] { "&" }, StringSplitOptions.None);
        int installationNum = int.Parse(parts[0]);
        AppRecommendType appType = (AppRecommendType)(int.Parse(parts[1]));
        // Only exactly 1 counts as installed; every other number records the app as not installed.
        if (installationNum == 1)
        {
            AppListService.getInstance().SetAppInstall(appType, true);
        }
        else
        {
            AppListService.getInstance().SetAppInstall(appType, false);
        }
    }


}
