/*
 * Runs the level list screen for one category. It lays out a horizontally scrolling strip of ten
 * level items, then fills their titles and button states once both the level list and the resource
 * list are ready. A tap on an item passes a per-game guard and a login and VIP check, then
 * downloads, pauses, verifies or launches the level according to its download status. Download
 * events come back through callbacks on the shared Downloader, which Start assigns and OnDestroy
 * clears. A verified level is unzipped and checked in a LevelQueue, the guide character walks to
 * the item, and only then is the level's first scene loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DragonBones;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelListBehaviour : AndroidMonoBehaviour
{
    public GameObject gameItems;
    public AudioSource audioBg;
    public AudioSource audioDub;
    public ScrollRect scrollRect;
    public RectTransform rectViewport;
    public RectTransform rectScrollContent;

    public Image imgBg1;
    public Image imgBg2;

    /// <summary>
    /// Maps a level's game id, as a string, to its item; filled only in CheckRequestComplete, so
    /// download callbacks for ids not yet registered change no UI.
    /// </summary>
    private Dictionary<string, LevelItemBehaviour> dicLevelItem;
    /// <summary>
    /// Set by RequestLevelList and read with requestResComplete in CheckRequestComplete; the items
    /// are filled only when both are true.
    /// </summary>
    private bool requestLevelComplete = false;
    private bool requestResComplete = false;

    private int categoryId;
    private IList<LevelInfo> levelList;
    private IList<LocalLevelResInfo> levelResList;

    /// <summary>
    /// Number of item slots built in Start and walked in CheckRequestComplete; level entries past
    /// this count are never shown.
    /// </summary>
    private int levelCount = 0;

    private LevelQueue levelQueue;

    private bool isBuy;
    private bool isLogin;

    private bool isShowMoreApp;

    /*GuideScene*/
    private GameObject lanbetro;

    private UnityArmatureComponent armatureLanbetro;

    /*底部点击Banner*/
    public GameObject moreAppObj;

    /// <summary>
    /// Game ids whose tap is still being handled; a second tap on the same id is ignored until one
    /// of the exit paths removes it.
    /// </summary>
    private IDictionary<int, bool> clickList;

    /// <summary>
    /// Downloads started and not yet verified, failed or paused; when a verification brings it to
    /// zero or below, the verified level is launched.
    /// </summary>
    private int downloadNum;
    
    /// <summary>
    /// Blocks a second PlayGame while a level's queue and walk are running; reset by OnQueueQuit or
    /// when the walk completes.
    /// </summary>
    private bool playingGame = false;

    private void Awake()
    {
        // Decides both the wider banner background and whether the level items keep their place or
        // shift 100 units right.
        isShowMoreApp = AppRecommendHelper.IsRobotNeedMoreApp();

        RectTransform levelItems = rectScrollContent.transform.Find("levelItems").gameObject.GetComponent<RectTransform>();
        levelItems.localPosition = new Vector3(isShowMoreApp? levelItems.localPosition.x : levelItems.localPosition.x+100 , levelItems.localPosition.y, levelItems.localPosition.z);
        CheckPELVITIX();

        float scaleFactor = ApplicationUtil.GetScaleFactor();
        // Half the gap between the design width and the scaled screen width. For example, a design
        // width of 1280 and a scaled screen width of 1180 give 50, and the camera then moves to x
        // = -0.5.
        float screenWidthDelta = (ApplicationUtil.DesignWidth - Screen.width / scaleFactor) * 0.5f;

        downloadNum = 0;
        playingGame = false;
        
        GameObject camera = GameObject.Find("Main Camera");
        lanbetro = GameObject.Find("lanbetro");
        armatureLanbetro = lanbetro.GetComponent<UnityArmatureComponent>();
        // Listens for guide animation completion so that lanbetroEvent can chain the next clip.
        armatureLanbetro.AddEventListener(EventObject.COMPLETE, lanbetroEvent);
        camera.transform.position = new Vector3(-screenWidthDelta / 100f, 0, -10);

        // The viewport takes the full scaled screen width and a fixed height of 720.
        rectViewport.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, Screen.width / ApplicationUtil.GetScaleFactor());
        rectViewport.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 720f);

        float offSetLeft = 0;
        float offSetRight = 4096f;

        // Width given to the bg2 strip at the end of the scroll content, wider when the more-app
        // banner is shown.
        float offSetBg = isShowMoreApp ? 1000: 785;

        GameObject bg2 = rectScrollContent.transform.Find("bg2").gameObject;
        RectTransform rtsBg2 = bg2.GetComponent<RectTransform>();
        rtsBg2.sizeDelta = new Vector2(offSetBg, rtsBg2.sizeDelta.y);

        GameObject moreApp = bg2.transform.Find("moreApp").gameObject;
        moreApp.SetActive(isShowMoreApp);

        // The content width is 4096 plus the bg2 width, so 5096 with the banner and 4881 without
        // it.
        rectScrollContent.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, offSetLeft, (offSetRight+ offSetBg));
    }

    /// <summary>
    /// 检测是否是YXP U27
    /// </summary>
    private void CheckPELVITIX()
    {
        // Turns off the viewport Mask only for channel 16 on device models whose name contains
        // "U27"; every other device keeps clipping.
        if (ApplicationUtil.GetChannelId() == 16 && SystemInfo.deviceModel.Contains("U27"))
        {
            rectViewport.GetComponent<Mask>().enabled = false;
        }
    }

    private void Start()
    {
        // Creates a GameManager from the prefab only when none is in the scene, because the
        // loading and message calls below go through GameManager.Instance.
        if (GameObject.Find("GameManager") == null)
        {
            GameObject obj = Instantiate(Resources.Load<GameObject>("Prefabs/GameManager"));
            obj.name = "GameManager";
        }

        clickList = new Dictionary<int, bool>();

        categoryId = LevelService.getInstance().CategoryId;
        // A category id of 0 is replaced by 2 and written back to LevelService, so later scenes
        // read the same category.
        if (categoryId == 0)
        {
            categoryId = 2;
            LevelService.getInstance().CategoryId = categoryId;
        }

        levelCount = 10;
        dicLevelItem = new Dictionary<string, LevelItemBehaviour>();

        isLogin = Membership.Instance.IsLogin;
        if (isLogin)
        {
            isBuy = Membership.GetInstance().GameVip;
        }
        else
        {
            isBuy = false;
        }

        // LoadAnimator does all its work before its single yield, so the banner armature is built
        // during this call.
        StartCoroutine(LoadAnimator(categoryId));

        Sprite bg1 = Resources.Load<Sprite>("Sprites/LevelList/category" + categoryId + "_bg1");
        Sprite bg2 = Resources.Load<Sprite>("Sprites/LevelList/category" + categoryId + (isShowMoreApp? "_bg2" : "_bg2_old"));

        imgBg1.sprite = bg1;
        imgBg2.sprite = bg2;

        // These callbacks replace whatever the shared Downloader held before and receive the game
        // id as a string; OnDestroy clears them so no callback reaches a destroyed screen.
        Downloader.getInstance().CompleteCallback = DownloadComplete;
        Downloader.getInstance().ProgressCallback = DownloadProgress;
        Downloader.getInstance().ErrorCallback = DownloadError;

        GameObject prefab = Resources.Load<GameObject>("Prefabs/LevelItem");
        // Items are numbered from 1 and added to gameItems in order, so child index i holds level
        // i + 1, which CheckRequestComplete relies on.
        for (int i = 1; i <= levelCount; i++)
        {
            GameObject item = GameObject.Instantiate(prefab);
            item.transform.parent = gameItems.transform;
            item.transform.localScale = Vector3.one;
            item.name = "LevelItem" + i.ToString();
            LevelItemBehaviour itemBehaviour = item.GetComponent<LevelItemBehaviour>();
            itemBehaviour.LevelId = i;
            itemBehaviour.CategoryId = categoryId;
            itemBehaviour.InitUI();
            itemBehaviour.actionClick = ActionClickItem;

            // Level 1 is always unlocked; the others follow the VIP flag read above.
            if (i == 1)
            {
                itemBehaviour.IsBuy = true;
            }
            else
            {
                itemBehaviour.IsBuy = isBuy;
            }
        }

        // Both requests may finish at once from cache or later from the network; whichever
        // finishes second fills the items.
        RequestLevelList();
        RequestLevelResList();

        PlayAudio(audioBg,"School/school_list_"+ categoryId);

        // The intro clip and voice play only on the first visit, tracked in ApplicationUtil;
        // categories outside 1 to 4 get the voice but no clip.
        if (!ApplicationUtil.AlreadyLevelListGuide) {
            ApplicationUtil.AlreadyLevelListGuide = true;
            switch (categoryId) {                           
                case 1:
                    armatureLanbetro.animation.Play("12");
                    break;
                case 2:
                    armatureLanbetro.animation.Play("14");
                    break;
                case 3:
                    armatureLanbetro.animation.Play("10");
                    break;
                case 4:
                    armatureLanbetro.animation.Play("13");
                    break;
            }

            PlayAudio(audioDub, "Level/level_c" + categoryId);
        }
        // Runs every 10 seconds after a 10-second delay, by method name. Renaming lanbetroAnimRandom
        // would silently stop it.
        InvokeRepeating("lanbetroAnimRandom",10,10);

        StartCoroutine(AssistService.getInstance().AccessList(categoryId));

        // Runs only for a logged-in user and refreshes the item locks if the server's VIP flag
        // differs from the one read above.
        RequestVipInfo();
    }

    public void MoreButton()
    {
        // With the banner hidden, a press does nothing.
        if(!isShowMoreApp)
        {
            return;
        }
        // Each category sets a recommend type and a fixed level id in two helpers; any other
        // category sets only the return scene.
        switch (categoryId)
        {
            case 1:
                AppRecommendHelper.appType = AppRecommendType.Spell;
                AppRecommendHelper.LevelId = 4;
                SpellSceneHelper.LevelId = 4;
                break;
            case 2:
                AppRecommendHelper.appType = AppRecommendType.English;
                AppRecommendHelper.LevelId = 3;
                EnglishSceneHelper.LevelId = 3;
                break;
            case 3:
                AppRecommendHelper.appType = AppRecommendType.Chinese;
                AppRecommendHelper.LevelId = 1;
                ChineseSceneHelper.LevelId = 1;
                break;
            case 4:
                AppRecommendHelper.appType = AppRecommendType.Math;
                AppRecommendHelper.LevelId = 2;
                MathSceneHelper.LevelId = 2;
                break;
        }
        AppRecommendHelper.BackScene = "LevelScene";
        SceneManager.LoadScene("AppRecommendDetails");
    }

    /// <summary>
    /// 指引事件
    /// </summary>
    /// <param name="type"></param>
    /// <param name="eventObject"></param>
    private void lanbetroEvent(string type, EventObject eventObject)
    {
        // Chains clips on each completion. Intro clips 10, 12, 13 and 14 and clips 2 to 4 return
        // to clip 1. Clip 5 picks 6, 7 or 8, since Random.Range with ints excludes the upper
        // bound. Clips 6 to 8 go to 9, and 9 returns to 1. Any other clip, including 1, starts
        // nothing new.
        String animationName = eventObject.animationState.name;
        switch (animationName) {

            case "10":
            case "12":
            case "13":
            case "14":
                armatureLanbetro.animation.Play("1");
                break;

            case "2":
            case "3":
            case "4":
                armatureLanbetro.animation.Play("1");
                break;
            case "5":
                int nextAnimationName = UnityEngine.Random.Range(6, 9);
                armatureLanbetro.animation.Play(nextAnimationName.ToString());
                break;
            case "6":
            case "7":
            case "8":
                armatureLanbetro.animation.Play("9");
                break;
            case "9":
                armatureLanbetro.animation.Play("1");
                break;
        }
    }

    private void lanbetroAnimRandom()
    {
    }

    private void OnDestroy()
    {
        Debug.Log("LevelListBehaviour OnDestroy");
        Downloader.getInstance().CompleteCallback = null;
        Downloader.getInstance().ProgressCallback = null;
        Downloader.getInstance().ErrorCallback = null;
    }

    /// <summary>
    /// 请求关卡名称
    /// </summary>
    private void RequestLevelList()
    {
        GameManager.Instance.ShowLoading("正在获取关卡信息");
        // Cached list for this category; it is used as is unless it is missing or empty, or the
        // local cache time is older than the server's.
        levelList = LevelService.getInstance().GetList(categoryId);

        CacheTimeInfo cacheTime = CacheTimeService.getInstance().CacheTime;

        requestLevelComplete = false;
        if (levelList == null || levelList.Count == 0 || cacheTime.LocalLevelList < cacheTime.LevelList)
        {
            LevelDal levelDal = new LevelDal();
            StartCoroutine(levelDal.GetList(categoryId, delegate(bool isOk, string msg, IList<LevelInfo> list)
            {
                if (isOk)
                {
                    // The local cache time is updated to the server's only after a successful
                    // fetch, so a failed fetch is retried on the next visit.
                    CacheTimeInfo cacheTimeInfo = CacheTimeService.getInstance().CacheTime;
                    cacheTimeInfo.LocalLevelList = cacheTimeInfo.LevelList;
                    CacheTimeService.getInstance().SaveConfig();

                    LevelService.getInstance().SetList(list, categoryId);
                    levelList = list;
                    requestLevelComplete = true;
                    CheckRequestComplete();
                }
                else
                {
                    // On failure the cached list is still used if it has entries; otherwise the
                    // loading overlay is hidden and requestLevelComplete stays false, so the items
                    // keep no titles.
                    if (levelList != null && levelList.Count > 0)
                    {
                        requestLevelComplete = true;
                        CheckRequestComplete();
                    }
                    else
                    {
                        GameManager.Instance.HideLoading();
                        Debug.Log("获取关卡信息失败");
                        GameManager.Instance.ShowMsg("获取关卡信息失败");
                    }
                }
            }));
        }
        else
        {
            requestLevelComplete = true;
            CheckRequestComplete();
        }
    }

    /// <summary>
    /// 请求关卡资源
    /// </summary>
    public void RequestLevelResList()
    {
        GameManager.Instance.ShowLoading("正在获取关卡资源信息");
        // Same cache rule as RequestLevelList, using the resource cache times.
        levelResList = LevelResService.getInstance().GetList();

        CacheTimeInfo cacheTime = CacheTimeService.getInstance().CacheTime;

        requestResComplete = false;
        if (levelResList == null || levelResList.Count == 0 || cacheTime.LocalRes < cacheTime.Res)
        {
            LevelDal levelDal = new LevelDal();
            StartCoroutine(levelDal.GetResList(delegate(bool isOk, string msg, IList<LevelResInfo> resList)
            {
                if (isOk)
                {
                    CacheTimeInfo cacheTimeInfo = CacheTimeService.getInstance().CacheTime;
                    cacheTimeInfo.LocalRes = cacheTimeInfo.Res;
                    CacheTimeService.getInstance().SaveConfig();

                    //改变DownloadStatus状态  
                    LevelResService.getInstance().UpdateList(resList);
                    requestResComplete = true;
                    CheckRequestComplete();
                }
                else
                {
                    if (levelResList != null && levelResList.Count > 0)
                    {
                        requestResComplete = true;
                        CheckRequestComplete();
                    }
                    else
                    {
                        GameManager.Instance.HideLoading();
                        Debug.Log("获取资源失败");
                        GameManager.Instance.ShowMsg("获取关卡资源信息失败");
                    }
                }
            }));
        }
        else
        {
            requestResComplete = true;
            CheckRequestComplete();
        }
    }

    private void CheckRequestComplete()
    {
        // Runs after either request finishes, but it does work only after the second, so the
        // overlay stays up until both are done.
        if (requestResComplete && requestLevelComplete)
        {
            GameManager.Instance.HideLoading();
            if (levelList != null && levelList.Count > 0)
            {
                // Pairs list entry i with child i. With 7 levels, items 8 to 10 keep their prefab
                // state; entries past the tenth are ignored.
                for (int i = 0; i < levelCount; i++) {
                    GameObject item = gameItems.transform.GetChild(i).gameObject;
                    if (levelList.Count > i) {
                        LevelInfo info = levelList [i];
                        String strGameId = info.GameId.ToString ();
                        LevelItemBehaviour itemBeh = item.GetComponent<LevelItemBehaviour> ();
                        itemBeh.gameId = info.GameId;
                        itemBeh.SetTitle (info.LevelName);
                        // A game id that repeats keeps the item it was first registered with.
                        if (!dicLevelItem.ContainsKey (strGameId)) {
                            dicLevelItem.Add (strGameId, itemBeh);
                        }
                        LocalLevelResInfo resInfo = LevelResService.getInstance ().GetResInfo (info.GameId);
                        itemBeh.UpdateBtnStatus (resInfo);
                    }
                }
            }
        }
    }

    public void ActionClickItem(int levelId, int gameId) {

        // Guards against repeated taps while a tap for the same game is still in progress.
        if (clickList.ContainsKey(gameId)) {
            Debug.Log("ActionClickItem return");
            return;
        }
        clickList.Add(gameId,true);

        Debug.Log("ActionClickItem gameId=" + gameId);
        
        // A refused check removes the guard at once so the user can tap again after logging in or
        // buying.
        if (!CheckPermissions(levelId)) {
            clickList.Remove(gameId);
            return;
        } 
        BeginLevel(gameId);      
    }

    private void BeginLevel(int gameId) {
        LevelInfo levelInfo = LevelService.getInstance().GetInfo(gameId, categoryId);
        if (levelInfo == null)
        {
            // Retry refetches both lists; the guard is removed now, not when the retry finishes.
            GameManager.Instance.ShowConfirmBox("未获取到关卡信息", delegate() 
            {
                RequestLevelList();
                RequestLevelResList();
            }, null, TextAnchor.MiddleCenter, "重新获取", "取消");
            clickList.Remove(gameId);
            return;
        }

        LocalLevelResInfo resInfo = LevelResService.getInstance().GetResInfo(levelInfo.GameId);
        if (resInfo == null)
        {
            GameManager.Instance.ShowConfirmBox("未获取到资源信息", delegate()
            {
                // Only resources are refetched, so the level flag is set first to let
                // CheckRequestComplete fill the items when resources return.
                requestLevelComplete = true;
                RequestLevelResList();
            }, null, TextAnchor.MiddleCenter, "重新获取", "取消");
            clickList.Remove(gameId);
            return;
        }

        string strGameId = gameId.ToString();

        // The guard stays set here; iTweenOncomplete or OnQueueQuit removes it.
        if (resInfo.DownloadStatus == DownloadStatus.DownloadComplete)
        {
            if (dicLevelItem.ContainsKey(strGameId))
            {
                dicLevelItem[strGameId].SetStatusText("正在文件初始化");
            }
            PlayGame(resInfo);
            return;
        }
        else if (resInfo.DownloadStatus == DownloadStatus.WaitVerify)
        {
            // The guard stays set until VerifyFile's main-thread step removes it.
            VerifyFile(resInfo, strGameId);
            return;
        }
        else if (resInfo.DownloadStatus == DownloadStatus.Downloading)
        {
            // A tap on an item that is downloading pauses it, and the item goes back to the
            // download button with WaitDownload status.
            Downloader.getInstance().Stop(resInfo);
            // The paused download no longer counts; the next tap counts it again.
            downloadNum -= 1;
            if (dicLevelItem.ContainsKey(strGameId))
            {
                LevelItemBehaviour itemBehaviour = dicLevelItem[strGameId];
                itemBehaviour.SetBtnStatusDownload();
                resInfo.DownloadStatus = DownloadStatus.WaitDownload;
                itemBehaviour.SetTitle();
            }
            clickList.Remove(gameId);
            return;
        }
        else
        {
            PathHelper.CreateLevelPath(levelInfo.GameId);

            // No network shows a message. The stored 4G permission of 1 allows download on any
            // network. A carrier network without that permission shows a message, and any other
            // network downloads.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                GameManager.Instance.ShowMsg("无法下载资源，请检查网络是否正常！");
            }
            else if (PlayerPrefs.GetInt(UserDefaultKey.DownloadAllow4G) == 1)
            {
                DownloadRes(levelInfo, resInfo, strGameId);
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                GameManager.Instance.ShowMsg("当前设置为3G/4G网络不允许下载，您可以在家长中心更改设置");
            }
            else
            {
                DownloadRes(levelInfo, resInfo, strGameId);
            }
        }
        clickList.Remove(gameId);
    }

    /// <summary>
    ///     下载游戏中
    /// </summary>
    /// <param name="levelInfo">关卡信息</param>
    /// <param name="resInfo">资源信息</param>
    /// <param name="key">Identifier</param>
    private void DownloadRes(LevelInfo levelInfo, LocalLevelResInfo resInfo, string key)
    {
        // Counted before the download starts; DownloadError, a pause or a successful verification
        // takes it back off.
        downloadNum += 1;
        PathHelper.CreateLevelPath(levelInfo.GameId);
        Downloader.getInstance().Add(resInfo);
        Downloader.getInstance().StartDownload();

        if (dicLevelItem.ContainsKey(key))
        {
            LevelItemBehaviour itemBehaviour = dicLevelItem[key];
            // The pause button shows because the next tap on this item takes the Downloading
            // branch of BeginLevel.
            itemBehaviour.SetBtnStatusPause();
            itemBehaviour.SetStatusText("正在下载");
        }
    }

    /// <summary>
    ///     下载完成回调
    /// </summary>
    /// <param name="strGameId">关卡id</param>
    private void DownloadComplete(string strGameId)
    {
        // Verification runs only for ids that have an item; for others the file stays unverified
        // and the count is not reduced.
        if (dicLevelItem.ContainsKey(strGameId))
        {
            dicLevelItem[strGameId].SetBtnStatusCompleteOff();

            int gameId = DataConverter.ToInt(strGameId);
            LocalLevelResInfo resInfo = LevelResService.getInstance().GetResInfo(gameId);
            VerifyFile(resInfo, strGameId);
        }
    }

    private void VerifyFile(LocalLevelResInfo resInfo, string identifier)
    {
        if (dicLevelItem.ContainsKey(identifier))
        {
            // Verification always runs, even when the item is not registered; only the label
            // update depends on it.
            dicLevelItem[identifier].SetStatusText("正在文件效验");
        }

        string localPath = PathHelper.GetDownloadSavePath(resInfo.LevelFile);
        // The MD5 check runs off the main thread, and its result is applied back on the main
        // thread, since Unity objects and the item UI must be changed there.
        Loom.RunAsync(() => {
            bool isCheckOk = FileUtil.CheckZipMd5(localPath);

            Loom.QueueOnMainThread(() => {
                if (isCheckOk)
                {
                    resInfo.DownloadStatus = DownloadStatus.DownloadComplete;
                    resInfo.LocalVersion = resInfo.Version;

                    if (dicLevelItem.ContainsKey(identifier))
                    {
                        LevelItemBehaviour itemBeh = dicLevelItem[identifier];
                        itemBeh.UpdateBtnStatus(resInfo);
                        itemBeh.SetTitle();
                    }
                }
                else
                {
                    Debug.Log("Md5效验失败");

                    if (dicLevelItem.ContainsKey(identifier))
                    {
                        LevelItemBehaviour itemBehaviour = dicLevelItem[identifier];
                        itemBehaviour.SetBtnStatusDownloadError();
                        itemBehaviour.SetStatusText("文件效验失败");
                    }
                }

                // Saved on both outcomes so the new status or version survives a restart.
                LevelResService.getInstance().SaveConfig();
                
                clickList.Remove(resInfo.GameId);

                if (isCheckOk)
                {
                    // Auto-launch follows only the last pending download. With two downloads the
                    // count goes 2, 1, 0, and only the second verified level starts. A WaitVerify
                    // tap with the count at 0 takes it to -1 and still launches.
                    downloadNum -= 1;
                    if (downloadNum <= 0)
                    {
                        BeginLevel(resInfo.GameId);
                    }
                }
            });
        });
    }

    /// <summary>
    ///     下载进度变化
    /// </summary>
    /// <param name="identifier">关卡id</param>
    /// <param name="progress">进度</param>
    private void DownloadProgress(string identifier, float progress)
    {
        if (dicLevelItem.ContainsKey(identifier))
        {
            dicLevelItem[identifier].SetProgress(progress);
        }
    }

    /// <summary>
    ///     下载失败
    /// </summary>
    /// <param name="identifier">关卡id</param>
    /// <param name="error">错误信息</param>
    private void DownloadError(string identifier, string error)
    {
        // A failed download frees its slot in the count even when no item is registered for it.
        downloadNum -= 1;
        if (dicLevelItem.ContainsKey(identifier))
        {
            dicLevelItem[identifier].SetBtnStatusDownloadError();
        }
    }

    /// <summary>
    ///     启动游戏，用于后台处理文件解压与文件验证
    /// </summary>
    /// <param name="gameResInfo">游戏资源信息</param>
    private void PlayGame(LocalLevelResInfo gameResInfo)
    {
        if (playingGame)
        {
            return;
        }
        playingGame = true;

        // Only one level can be prepared at a time; later calls return at once while playingGame
        // is set.
        LoadingCtrl.getInstance().RemoveScene();

        levelQueue = new LevelQueue();
        levelQueue.OnQueueComplete += OnQueueComplete;
        levelQueue.OnQueueQuit += OnQueueQuit;
        levelQueue.GameId = gameResInfo.GameId;

        // Items run in the order added: the resource is unzipped first, and then the existence of
        // "scene_1" is checked.
        UnZipResQueueItem unZipResQueueItem = new UnZipResQueueItem(gameResInfo, false);
        levelQueue.AddItem(unZipResQueueItem);
        FileExistQueueItem fileExistQueueItem = new FileExistQueueItem(gameResInfo, false, "scene_1");
        levelQueue.AddItem(fileExistQueueItem);
        levelQueue.Start();
    }

    private void OnQueueComplete(object sender, EventArgs e)
    {
        // The dictionary indexer throws if the queue's game id has no registered item, so this
        // relies on the launch having come from a registered item.
        LevelItemBehaviour levelItem = dicLevelItem[levelQueue.GameId.ToString()];
        levelItem.SetStatusText("进入游戏中...");
        
        MoveLanbetro(levelItem.LevelId);
    }

    private void MoveLanbetro(int levelId)
    {
        // Scrolling is locked so the target item's position does not change during the walk.
        scrollRect.enabled = false;
        GameObject lanbetroMove = GameObject.Find("LevelItem" + levelId);
        // The guide walks in 5 seconds to 2.06 units left of the chosen item. When the walk ends,
        // iTween calls iTweenOncomplete with "CompleteMoveLanbetro", which leads to the scene load.
        iTweenUtil.MoveTo(lanbetro, base.gameObject, new Vector3(lanbetroMove.transform.position.x -2.06f , 0, 0), 0f, 5f, "CompleteMoveLanbetro");

    }

    /// <summary>
    /// AnimOver
    /// </summary>
    private void iTweenOncomplete(string param)
    {
        // Other iTween completions reaching this handler are ignored.
        if (param == "CompleteMoveLanbetro") {
            playingGame = false;
            CompleteTask();
            // The target game is stored in LevelSceneHelper before its first scene is loaded, and
            // the guard for that game is then cleared.
            LevelSceneHelper.GameId = levelQueue.GameId;
            LevelSceneHelper.LoadFirstScene();
            LoadingCtrl.getInstance().GoLoading();
            clickList.Remove(levelQueue.GameId);
            Debug.Log("clickList.Remove 6");
        }
    }

    private void OnQueueQuit(object sender, MsgEventArgs e)
    {
        // Ending the queue frees PlayGame for another try; an empty message shows nothing.
        playingGame = false;
        if (!string.IsNullOrEmpty(e.Msg))
        {
            GameManager.Instance.ShowMsg(e.Msg, null, TextAnchor.MiddleLeft);
        }
        clickList.Remove(levelQueue.GameId);
        Debug.Log("clickList.Remove 7");
    }

    /// <summary>
    ///     完成任务
    /// </summary>
    private void CompleteTask()
    {
        int userId = Membership.Instance.UserId;
        // Reported at most once per calendar day for each logged-in user, comparing only the
        // day-of-year stored under a per-user key.
        if (userId > 0)
        {
            int day = PlayerPrefs.GetInt(UserDefaultKey.CompleteTaskDay + "_" + userId);
            int nowDay = DateTime.Now.DayOfYear;
            if (day != nowDay)
            {
                TaskDal taskDal = new TaskDal();
                // Started on GameManager rather than this component, because this component's
                // coroutines stop when the scene load destroys it. The day is stored only on
                // success, so a failed report is tried again on the next launch.
                GameManager.Instance.StartCoroutine(taskDal.CompleteTask(delegate(bool isOk)
                     {
                        if (isOk)
                    {
                        PlayerPrefs.SetInt(UserDefaultKey.CompleteTaskDay + "_" + userId, nowDay);
                    }
                }));
            }
        }
    }

    private bool CheckPermissions(int levelId)
    {
        // Level 1 needs no login or VIP. Other levels ask for login first and then check the
        // current VIP flag from Membership, not the cached isBuy.
        if (levelId == 1)
        {
            return true;
        }
        if (!isLogin)
        {
            ShowLogin();
            return false;
        }
        if (!Membership.GetInstance().GameVip)
        {
            ShowVip();
            return false;
        }
        return true;
    }

    private void ShowVip()
    {
        // The order scene opens only after the parental gate succeeds, with this category as the
        // product id and this scene as the return target.
        GameManager.Instance.ShowParentalgate(delegate ()
        {
            OrderHelper.ReturnScene = "LevelScene";
			OrderHelper.ActiveId = 0;
            OrderHelper.ProductId = categoryId;
            PackageSceneHelper.LoadScene("OrderScene");
        });
    }

    private void ShowLogin()
    {
        // The login UI is shown by the Android side; this scene only passes the method name, a
        // target name and a flag.
        InvokeAndroidMethod("showLogin", "GameListCanvas", false);
    }

    private void ReleaseLogin()
    {
    }

    private void LoginSuccessCallback(string msg)
    {
        ReleaseLogin();
        // The user info is refreshed first, then progress, and only when the progress update calls
        // back are the item locks recomputed.
        Membership.Instance.RefreshUserInfo();
        ProgressService.getInstance().UpdateProgress(true, delegate ()
        {
            UpdateStatusUI();
        });
    }

    private void CloseLoginCallback(string msg)
    {
        Debug.Log("CloseLoginCallback ");
        ReleaseLogin();
    }

    private void UpdateStatusUI()
    {
        isLogin = Membership.Instance.IsLogin;
        if (isLogin)
        {
            isBuy = Membership.GetInstance().GameVip;
        }
        else
        {
            isBuy = false;
        }
        // Every registered item, level 1 included, gets the fresh VIP flag, and its button state
        // is rebuilt from the current resource info.
        foreach (string key in dicLevelItem.Keys)
        {
            LevelItemBehaviour itemBehaviour = dicLevelItem[key];
            itemBehaviour.IsBuy = isBuy;
            LocalLevelResInfo resInfo = LevelResService.getInstance().GetResInfo(itemBehaviour.gameId);
            itemBehaviour.UpdateBtnStatus(resInfo);
        }
    }

    private void RequestVipInfo()
    {
        if (!Membership.Instance.IsLogin)
        {
            return;
        }
        OrderDal orderDal = new OrderDal();

		StartCoroutine(orderDal.GetVipInfo(0, delegate (bool isOk, string msg, GameVipInfo vipInfo)
        {
            // Only a returned VIP info that differs from the current flag updates Membership and
            // the UI; a failed request changes nothing.
            if (vipInfo != null)
            {
                if (vipInfo.GameVip != isBuy)
                {
                    Membership.Instance.SetGameVipInfo(vipInfo);
                    UpdateStatusUI();
                }
            }
        }));
    }

    public void ClickBack() 
    {
        PackageSceneHelper.LoadScene("SchoolScene");
    }

    /// <summary>
    /// 播放音频
    /// </summary>
    /// <param name="audioSource"></param>
    /// <param name="audioPath"></param>
    /// <param name="callback"></param>
    public void PlayAudio(AudioSource audioSource, string audioPath, Action callback = null)
    {
        // The previous clip is stopped before the new clip is loaded from Resources under
        // "Audios/".
        audioSource.Stop();

        audioSource.clip = Resources.Load<AudioClip>("Audios/" + audioPath);
        audioSource.Play();

        if (callback != null)
        {
            // The callback fires after the clip's length in seconds, measured from when playback
            // starts.
            StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
        }
    }

    IEnumerator AudioEffectCallback(float time, Action callback)
    {
        yield return new WaitForSeconds(time);
        callback();
    }

    private IEnumerator LoadAnimator(int categoryId)
    {

        string bgName = "";
        string armatureName = "";
        float moreAppX = 167f;
        float moreAppY = 0f;

        RectTransform moreAppBtn = (RectTransform) moreAppObj.transform.Find("Button");
        // The banner button is 100 units wider for every category; the math category also moves it
        // 46 units left.
        moreAppBtn.sizeDelta = new Vector2(moreAppBtn.sizeDelta.x + 100, moreAppBtn.sizeDelta.y);

        // Each category picks its banner asset folder and armature name and may move the armature
        // from its default spot at (167, 0).
        switch (categoryId)
        {
            case 1:
                bgName = "more_spell";
                armatureName = "pinyin0icon";
                break;
            case 2:
                bgName = "more_english";
                armatureName = "yingyu";
                moreAppY = 40F;
                break;
            case 3:
                bgName = "more_chinese";
                armatureName = "shizi0icon";
                moreAppY = 90F;
                break;
            case 4:
                bgName = "more_math";
                armatureName = "shuxue";
                moreAppX = 120f;
                moreAppBtn.localPosition = new Vector3(moreAppBtn.localPosition.x - 46, moreAppBtn.localPosition.y, 00);

                break;
            default:
                break;
        }

        // The skeleton is loaded at scale 0.01 and the armature then scaled by 80 under the UI
        // parent; changing one without the other changes the banner's size.
        UnityFactory.factory.LoadDragonBonesData("Animations/" + bgName + "/skeleton", null, 0.01f);
        UnityFactory.factory.LoadTextureAtlasData("Animations/" + bgName + "/texture", null, 0f);
        UnityArmatureComponent armature = UnityFactory.factory.BuildArmatureComponent(armatureName);
        armature.sortingOrder = 1;
        armature.animation.Play("1", 0);
        armature.gameObject.transform.SetParent(moreAppObj.transform, false);
        armature.gameObject.transform.localScale = new Vector3(80f, 80f, 80f);
        armature.gameObject.transform.localPosition = new Vector3(moreAppX, moreAppY, 0f);
        // The single yield ends the coroutine; all setup above has already run by the time
        // StartCoroutine returns.
        yield return armature;
    }
}
