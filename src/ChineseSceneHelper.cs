/*
 * A static helper that runs one Chinese level as a chain of scenes through the LoadingCtrl queue.
 * The chain is an opening video, then for each of five words a lesson video, a write scene and a
 * practise scene, then game scenes. Each Load method builds a loading controller
 * (LoadVideoSceneCtrl or ChineseHotPatchCtrl) and queues it with AddScene. Videos are queued
 * without starting unless asked, while scene loaders call GoLoading, so one call can queue several
 * steps and start them as one run. Shared static state (LevelId, ChineseIndex, dicWrong, dicGold,
 * haveSkin, isComplete) is cleared by ResetValue and read when scoring. The level banner's back,
 * reset, previous and next buttons go to ActionBack, ActionReset, ActionPre and ActionNext, which
 * choose the next step from the active scene's name.
 */
using DragonBones;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChineseSceneHelper
{
    /// <summary>
    /// Feeds every resource path lookup; level 1 is special-cased, with videos flagged as in-bundle
    /// and the practise scene loaded without checking its file.
    /// </summary>
    public static int LevelId;
    /// <summary>
    /// Written only by CompleteLevel and not cleared by ResetValue, so it keeps the last level's
    /// value until the next scoring.
    /// </summary>
    public static int Star;        //关卡获得的星星数量
    public static int Gold = 0;        //关卡获得的金币数量
                                  
    public static int KpCount = 0;     //第二关卡的kp数量

    public static bool isUpdateLevelStatus;  //是否更新关卡状态

    /// <summary>
    /// Set only when LoadFirstScene gets a non-null name, so ActionReset, which passes none, keeps
    /// the earlier name.
    /// </summary>
    private static string levelName; //关卡名称

    /// <summary>
    /// Created by AddLevelBanner; CloseLevelBanner destroys its GameObject without clearing the
    /// field, and Unity's null comparison then treats it as null, so the checks below act as if no
    /// banner exists and AddLevelBanner builds a new one.
    /// </summary>
    private static LevelBanner levelBannerScript;
    /// <summary>
    /// Set when the player skips ahead with ActionNext; once true, CompleteLevel gives one star
    /// whatever the error count.
    /// </summary>
    private static bool haveSkin;
    /// <summary>
    /// 1-based position of the current word, 1 to 5; it picks the lesson video name, the word id
    /// for the write scene and the practise scene entry, and 5 marks the last word before the game
    /// scene.
    /// </summary>
    public static int ChineseIndex = 1;

    /// <summary>
    /// Makes Complete run once per run of the level; only ResetValue clears it.
    /// </summary>
    private static bool isComplete = false;
    public static bool ReturnFromStroke = false;
    public static bool isShowingLevelBanner = false;

    private static GameObject levelTips;

    /// <summary>
    /// Keyed by word index plus one as written by SetWrong, with the number of wrong answers for
    /// that word as the value.
    /// </summary>
    public static IDictionary<int, int> dicWrong = new Dictionary<int, int>();//记录错误次数
    /// <summary>
    /// Maps an active scene name to the largest gold count shown for it by ShowGoldCollector.
    /// </summary>
    private static IDictionary<string, int> dicGold = new Dictionary<string, int>();//每一个场景获得的金币数量

    /// <summary>
    /// Wraps one name in a list and goes through EnterVideo with the default Transition1
    /// transition.
    /// </summary>
    public static void LoadVideo(string videoName, bool immediately= true)
    {
        Debug.Log("LoadVideo >>>执行");
        List<string> videoNameList = new List<string>();
        videoNameList.Add(videoName);
        LoadVideo(videoNameList, immediately);
    }

    public static void LoadVideo(IList<string> videoNameList, bool immediately = true)
    {
        EnterVideo(videoNameList, immediately);
    }

    /// <summary>
    /// Does nothing while a load is running; otherwise it turns each name into a server path for
    /// the current LevelId and queues one video controller holding all of them, whose back and
    /// reset buttons come back to ActionBack and ActionReset.
    /// </summary>
    private static void EnterVideo(IList<string> videoNameList, bool immediately = true, LoadingType loadingType = LoadingType.Transition1)
    {
        if (LoadingCtrl.getInstance().IsLoading)
        {
            return;
        }
        IList<string> videoPathList = new List<string>();
        for (int i = 0; i < videoNameList.Count; i++)
        {
            string videoName = videoNameList[i];
            string serverFilePath = RecommendResService.getInstance().GetVideoFilePath(LevelId, videoName);
            videoPathList.Add(serverFilePath);
        }
        LoadVideoSceneCtrl videoCtrl = new LoadVideoSceneCtrl();
        videoCtrl.VideoList = videoPathList;
        videoCtrl.VideoSceneName = "RecommendVideoScene";
        videoCtrl.VideoNameList = videoNameList;
        videoCtrl.LevelId = LevelId;
        videoCtrl.ActionBack = new Action(ActionBack);
        videoCtrl.ActionReset = new Action(ActionReset);
        videoCtrl.NoAddBackButton = true;
        if (LevelId == 1)
        {
            videoCtrl.inBundle = true;
        }
        else
        {
            videoCtrl.inBundle = false;
        }
        videoCtrl.LoadSceneType = loadingType;
        videoCtrl.AutoTranstion = false;
        LoadingCtrl.getInstance().AddScene(videoCtrl);
        // With immediately false the controller waits in the queue for a later GoLoading, which
        // lets LoadFirstScene queue the opening video, the lesson video and the write scene and
        // start them together.
        if (immediately)
        {
            LoadingCtrl.getInstance().GoLoading();
        }
    }

    /// <summary>
    /// Resets the value.
    /// </summary>
    private static void ResetValue()
    {
        // Puts the level back to its first word with no errors, skips or gold recorded; LevelId,
        // levelName and Star are left as they are.
        isShowingLevelBanner = false;
        ReturnFromStroke = false;
        Gold = 0;
        haveSkin = false;
        ChineseIndex = 1;
        dicWrong.Clear();
        dicGold.Clear();
        isComplete = false;
        LevelSceneHelper.ForbidPauseScene = false;
        // Drops the cached practise config so config.txt is read again for the current LevelId.
        ChineseService.GetInstance().ClearCache();
        ResetGameValue();
    }

    /// <summary>
    /// 重置游戏场景值
    /// </summary>
    private static void ResetGameValue()
    {
        KpCount = 0;
    }

    /// <summary>
    /// Queues the opening video and the first lesson video without starting them; LoadWriteScene,
    /// or LoadPractiseScene if the write bundle is missing, then calls GoLoading and the queue
    /// plays in that order.
    /// </summary>
    public static void LoadFirstScene(string name=null)
    {
        ResetValue();
        if (name != null)
        {
            levelName = name;
        }
        LoadVideo("open.mp4",false);
        LoadLessonVideo(false);
        LoadWriteScene();
    }

    /// <summary>
    /// The video name is LessonVideoName followed by ChineseIndex and ".mp4", so index 3 gives
    /// LessonVideoName + "3.mp4"; it uses the TransitionLesson transition.
    /// </summary>
    public static void LoadLessonVideo(bool immediately=false)
    {
        List<string> videoNameList = new List<string>();
        videoNameList.Add(ChineseAppConst.LessonVideoName + ChineseIndex + ".mp4");
        EnterVideo(videoNameList, immediately, LoadingType.TransitionLesson);
    }

    /// <summary>
    /// Does nothing while a load is running; otherwise it loads the write scene for the current
    /// word from the level's write bundle folder, or goes on to the practise scene when that bundle
    /// file does not exist.
    /// </summary>
    private static void LoadWriteScene()
    {
        if (LoadingCtrl.getInstance().IsLoading)
        {
            return;
        }
        IList<ChineseInfo> arrVocabulary = ChineseService.GetInstance().GetChineseByLevelId(LevelId);
        // Turns the 1-based ChineseIndex into a list index; an index past the list leaves wordId
        // at 0, giving WriteSceneName + "0".
        int arrayIndex = ChineseIndex - 1;
        int wordId = 0;
        if (arrVocabulary.Count > arrayIndex)
        {
            wordId = arrVocabulary[arrayIndex].wordId;
        }
        string sceneName = ChineseAppConst.WriteSceneName + wordId;
        string scenePath = RecommendResService.getInstance().GetWriteAssetBundlePath(LevelId) + sceneName;
        string assetPath = RecommendResService.getInstance().GetWriteAssetBundlePath(LevelId) + "writeresources";
        bool haveWriteScene = File.Exists(scenePath);
        if (haveWriteScene)
        {
            ChineseHotPatchCtrl loadCtrl = new ChineseHotPatchCtrl();
            loadCtrl.ModuleName = ChineseAppConst.LevelModuleName;
            loadCtrl.LevelId = LevelId;
            // This is the only loader here that sets clearMainResources to true; the practise and
            // game loaders pass false.
            loadCtrl.clearMainResources = true;
            loadCtrl.ScenePath = scenePath;
            loadCtrl.AssetPath = assetPath;
            loadCtrl.AssemblyPath = null;
            loadCtrl.SceneName = sceneName;
            loadCtrl.ActionBack = new Action(ActionBack);
            loadCtrl.ActionReset = new Action(ActionReset);
            loadCtrl.NoAddBackButton = true;
            loadCtrl.LoadSceneType = LoadingType.TransitionWrite;
            loadCtrl.AutoTranstion = false;
            LoadingCtrl.getInstance().AddScene(loadCtrl);
            GoLoading();
        }
        else
        {
            LoadPractiseScene();
        }
    }

    /// <summary>
    /// Loads the practise scene named in config.txt for the current word; when its bundle is
    /// missing (and the level is not 1) the word is skipped, either into the game scene after word
    /// 5 or into the next word's lesson video and write scene.
    /// </summary>
    private static void LoadPractiseScene()
    {
        Debug.Log("LoadPractiseScene ChineseIndex=" + ChineseIndex);
        if (LoadingCtrl.getInstance().IsLoading)
        {
            return;
        }
        string sceneName = ChineseService.GetInstance().GetPractiseSceneName(LevelId, ChineseIndex);
        string scenePath = RecommendResService.getInstance().GetPractiseAssetBundlePath(LevelId) + sceneName;
        string assetPath = RecommendResService.getInstance().GetPractiseAssetBundlePath(LevelId) + "practiseresources";
        string dllPath = RecommendResService.getInstance().GetPractiseDllFilePath(LevelId);
        // Level 1 loads even without the file on disk; other levels need the bundle file to exist.
        if (LevelId==1 || File.Exists(scenePath))
        {
            ChineseHotPatchCtrl loadCtrl = new ChineseHotPatchCtrl();
            loadCtrl.ModuleName = ChineseAppConst.LevelModuleName;
            loadCtrl.LevelId = LevelId;
            loadCtrl.clearMainResources = false;
            loadCtrl.ScenePath = scenePath;
            loadCtrl.AssetPath = assetPath;
            loadCtrl.AssemblyPath = dllPath;
            loadCtrl.SceneName = sceneName;
            loadCtrl.ActionBack = new Action(ActionBack);
            loadCtrl.ActionReset = new Action(ActionReset);
            loadCtrl.NoAddBackButton = true;
            loadCtrl.LoadSceneType = LoadingType.TransitionPractise;
            loadCtrl.AutoTranstion = false;
            LoadingCtrl.getInstance().AddScene(loadCtrl);
            GoLoading();
        }
        else
        {
            //练习场景不存在
            if (ChineseIndex == 5)
            {
                AppDomainBll.getInstance().IsReady = false;
                LoadGameScene();
            }
            else
            {
                // Advancing here goes back through LoadWriteScene, which can land in this method
                // again, so several words without bundles are skipped in one call until one loads
                // or word 5 is passed.
                ChineseIndex++;
                LoadLessonVideo(false);
                LoadWriteScene();
            }
        }
    }

    /// <summary>
    /// Clears the game counter and loads the first game scene, whose name is GameSceneName followed
    /// by "1", with the TransitionGame transition.
    /// </summary>
    public static void LoadGameScene()
    {
        ResetGameValue();
        //加载关卡的第一个场景(游戏场景)
        LoadScene(ChineseAppConst.GameSceneName + 1, LoadingType.TransitionGame);
    }

    /// <summary>
    /// Ignored while a load is running; otherwise it hides the back button, destroys the banner,
    /// loads "AppRecommendDetails" with ClearResources set, and drops the cached practise config.
    /// </summary>
    public static void ActionBack()
    {
        if (LoadingCtrl.getInstance().IsLoading)
        {
            return;
        }
        Debug.Log("ActionBack");
        GameManager.Instance.HideBtnBack();
        CloseLevelBanner();
        LoadBackSceneCtrl loadCtrl = new LoadBackSceneCtrl();
        loadCtrl.ClearResources = true;
        loadCtrl.LoadSceneType = LoadingType.Transition1;
        loadCtrl.BackSceneName = "AppRecommendDetails";
        LoadingCtrl.getInstance().RemoveScene();
        LoadingCtrl.getInstance().AddScene(loadCtrl);
        GoLoading();
        ChineseService.GetInstance().ClearCache();
    }

    /// <summary>
    /// Ignored while a load is running; otherwise it restarts the whole level from the opening
    /// video through LoadFirstScene, which also clears all progress.
    /// </summary>
    private static void ActionReset()
    {
        if (LoadingCtrl.getInstance().IsLoading)
        {
            return;
        }
        LoadingCtrl.getInstance().RemoveScene();
        LoadFirstScene();
    }    

    /// <summary>
    /// Uses the Transition1 transition; the flag is passed through to the other overload.
    /// </summary>
    public static void LoadScene(string sceneName, bool immediately = true)
    {
        LoadScene(sceneName, LoadingType.Transition1, immediately);
    }

    /// <summary>
    /// Loads a scene bundle named after sceneName together with the shared "levelresources" bundle
    /// and the level's assembly; when no load is running it always ends in GoLoading.
    /// </summary>
    public static void LoadScene(string sceneName, LoadingType loadingType, bool immediately = true)
    {
        if (LoadingCtrl.getInstance().IsLoading)
        {
            return;
        }
        string serverFilePath = RecommendResService.getInstance().GetAssetBundleFilePath(LevelId, sceneName);
        string extraPath = RecommendResService.getInstance().GetAssetBundleFilePath(LevelId, "levelresources");
        string dllFilePath = RecommendResService.getInstance().GetDllFilePath(LevelId);
        ChineseHotPatchCtrl loadCtrl = new ChineseHotPatchCtrl();
        loadCtrl.ModuleName = ChineseAppConst.LevelModuleName;
        loadCtrl.LevelId = LevelId;
        loadCtrl.clearMainResources = false;
        loadCtrl.ScenePath = serverFilePath;
        loadCtrl.AssetPath = extraPath;
        loadCtrl.AssemblyPath = dllFilePath;
        loadCtrl.SceneName = sceneName;
        loadCtrl.ActionBack = new Action(ActionBack);
        loadCtrl.ActionReset = new Action(ActionReset);
        loadCtrl.NoAddBackButton = true;
        loadCtrl.LoadSceneType = loadingType;
        loadCtrl.AutoTranstion = false;
        LoadingCtrl.getInstance().AddScene(loadCtrl);
        GoLoading();
    }

    /// <summary>
    /// The video is queued without starting, and LoadScene then queues the scene and starts the
    /// run, so the video plays first.
    /// </summary>
    public static void LoadVideoAndScene(string videoName,string sceneName)
    {
        LoadVideo(videoName,false);
        LoadScene(sceneName);
    }

    public static void GoLoading()
    {
        LoadingCtrl.getInstance().GoLoading();
    }

    /// <summary>
    /// Runs once per level run. Each word with more than two wrong answers counts as missed, and
    /// the player gets 3 gold per word not missed before end.mp4 starts. Example: dicWrong {1:3,
    /// 2:1, 4:5} has two keys over 2, so correctCount is 3 and the collector shows 9 gold.
    /// </summary>
    public static void Complete()
    {
        Debug.Log("Complete LevelId=" + LevelId);
        if (isComplete)
        {
            return;
        }
        isComplete = true;
        // Set before the gold animation; only ResetValue clears it back to false.
        LevelSceneHelper.ForbidPauseScene = true;
        int userErrorCount = 0;
        foreach (KeyValuePair<int, int> item in dicWrong)
        {
            if (item.Value > 2)
            {
                userErrorCount++;
            }
        }
        int correctCount = 5 - userErrorCount;
        // When every word is missed no gold animation plays and the end video starts right away.
        if (correctCount > 0)
        {
                //播放放光动画和显示金币
            ShowGoldCollector(3*correctCount, 0, new Action(() => {
                //播放视频
                LoadVideo("end.mp4");
                   
                }), false);           
           
        }
        else
        {
            //播放视频
            LoadVideo("end.mp4");
        }
    }

    /// <summary>
    /// 计算星星和金币
    /// </summary>
    public static void CompleteLevel()
    {
        // Gold is always 10 here. Star is 1 if any step was skipped; otherwise the wrong answers
        // of all words are summed: over 10 gives 1 star, 5 to 10 gives 2, under 5 gives 3. For
        // example, counts 4 and 3 make 7, which gives 2 stars.
        Gold = 10;
        if (haveSkin)
        {
            Star = 1;
        }
        else
        {
            int errorTotal = 0;
            foreach (KeyValuePair<int, int> item in dicWrong)
            {
                errorTotal = errorTotal + item.Value;
            }
            if (errorTotal > 10)
            {
                Star = 1;
            }
            else if (errorTotal <= 10 && errorTotal >= 5)
            {
                Star = 2;
            }
            else
            {
                Star = 3;
            }
        }
        Debug.Log("汇总星星：" + Star);
        // The banner is removed before the level-over panel is scheduled.
        CloseLevelBanner();
        ShowLevelOver();
    }

    /// <summary>
    /// 漂浮金币到金币统计界面
    /// </summary>
    /// <param name="gold_count">金币数</param>
    /// <param name="anim">动画</param>
    /// <param name="callback">回调</param>
    public static void ShowGoldCollector(int gold_count, int anim, Action callback, bool lastScene = false)
    {
        // Same as the overload below with the collector's "bg" child shown.
        ShowGoldCollector(gold_count, anim, callback, lastScene, true);
    }

    /// <summary>
    /// Records the gold in dicGold, keeping the larger value for a scene that shows gold twice (2
    /// then 1 keeps 2). With lastScene set it only runs the callback. Otherwise it reuses or
    /// creates the GoldCollecter object, counts up the coins, and on the end event plays state "7"
    /// and clip 4, then after that state's duration plays "8" and the face animation before running
    /// the callback and destroying the object.
    /// </summary>
    public static void ShowGoldCollector(int gold_count, int anim, Action callback, bool lastScene, bool showCanvas)
    {
        LevelSceneHelper.ForbidPauseScene = true;
        string sceneName = SceneManager.GetActiveScene().name;
        if (dicGold.ContainsKey(sceneName))
        {
            //存在
            int preGoldCount = dicGold[sceneName];
            if (gold_count > preGoldCount)
            {
                dicGold[sceneName] = gold_count;
            }
        }
        else
        {
            //不存在
            dicGold.Add(sceneName, gold_count);
        }
        if (lastScene)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }
        int sender_flag = 0;//0:未调用,1:已调用
        GameObject _go = GameObject.Find("GoldCollecter");
        if (_go == null)
        {
            _go = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/HappyTown/GoldCollecter"));
        }
        // Removing "(Clone)" lets a later GameObject.Find("GoldCollecter") find this instance
        // instead of creating another one.
        _go.name = _go.name.Replace("(Clone)", "");
        _go.transform.Find("bg").gameObject.SetActive(showCanvas);
        GoldCollectAnimation script = _go.GetComponent<GoldCollectAnimation>();
        script.PlayFaceAnimationWait(anim, delegate () { });

        if (sender_flag == 0)
        {
            script.coinCount = gold_count;
            script.StartCounter();
        }
        //绑定面板调用完成
        ObliqueThrowPool.ProxyFace.BindEndEvent(delegate ()
        {
            //调用结束 爆炸

            //停止请求时，爆炸光停止
            script.gold.animation.Play("7", -1);
            script.player.clip = script.clips[4];
            script.player.Play();
            // The delay passed is the length of animation state "7", so state "8" follows after
            // the explosion animation has played.
            AsyncThread.AsyncEvent._instance.Create(delegate
            {
                script.gold.animation.Play("8", -1); //等待动画开始
                script.PlayFaceAnimationContinue(anim, delegate
                {
                    // The callback runs before the collector object is destroyed, so the next step
                    // is already started when the collector goes away.
                    callback();
                    GameObject.Destroy(_go);
                });
            }, script.gold.animation.GetState("7")._duration, true);
        });
    }

    /// <summary>
    /// Adds one wrong answer for the word at a 0-based index, stored under index plus one; calling
    /// SetWrong(0) twice leaves dicWrong[1] at 2.
    /// </summary>
    public static void SetWrong(int wordIndex)
    {
        wordIndex++;
        if (dicWrong.ContainsKey(wordIndex))
        {
            //存在这个对象
            int value = dicWrong[wordIndex];
            value++;
            dicWrong[wordIndex] = value;
        }
        else
        {
            dicWrong.Add(wordIndex, 1);
        }
    }

    /// <summary>
    /// 设置场景进度片段进度
    /// </summary>
    /// <param name="totalNum"></param>
    /// <param name="finishNum"></param>
    public static void SetSceneProgress(int totalNum, int finishNum)
    {
    }

    /// <summary>
    /// Add a level banner.
    /// </summary>
    public static void AddLevelBanner()
    {
        // The flag is set even when a banner already exists; a new banner is built only when none
        // exists, then shown with levelName, wired to the four actions and set to Open.
        isShowingLevelBanner = true;
        if (levelBannerScript == null)
        {
            GameObject _go = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelBanner"));
            _go.name = "LevelBanner";
            levelBannerScript = _go.GetComponent<LevelBanner>();
            levelBannerScript.Show(levelName);
            levelBannerScript.ActionBack = new Action(ActionBack);
            levelBannerScript.ActionReset = new Action(ActionReset);
            levelBannerScript.ActionPre = new Action(ActionPre);
            levelBannerScript.ActionNext = new Action(ActionNext);
            levelBannerScript.SetStatus(LevelBannerStatus.Open);
        }
    }

    /// <summary>
    /// Ignored while a load is running. It stops audio and then picks the previous step from the
    /// active scene. A video at word 1 restarts the level. A video at a later word returns to the
    /// previous word's practise scene. A write scene replays its lesson video. A practise scene
    /// reloads the write scene. Any other scene returns to the current word's practise scene.
    /// </summary>
    private static void ActionPre()
    {
        if (LoadingCtrl.getInstance().IsLoading)
        {
            return;
        }
        StopAudio();
        // The scene name is read before RemoveScene so the choice below uses the scene being left.
        string sceneName = SceneManager.GetActiveScene().name;
        LoadingCtrl.getInstance().RemoveScene();
        if (sceneName == "RecommendVideoScene")
        {
            //决定回到那个场景
            if (ChineseIndex == 1)
            {
                // Clears progress, errors and the skip flag before queueing the opening, lesson
                // and write steps again, as LoadFirstScene does.
                ResetValue();
                //回到开场视频场景 "open.mp4"
                LoadVideo("open.mp4", false);
                LoadLessonVideo(false);
                LoadWriteScene();
                // The banner goes back to the Open status to match the restarted level.
                levelBannerScript.SetStatus(LevelBannerStatus.Open);
            }
            else
            {
                // Moving back from a lesson video means going to the previous word's practise
                // scene.
                ChineseIndex--;
                LoadPractiseScene();
            }
        }
        else if (sceneName.StartsWith(ChineseAppConst.WriteSceneName))
        {
            LoadLessonVideo(false);
            LoadWriteScene();
        }
        else if(sceneName.StartsWith(ChineseAppConst.PractiseSceneName))
        {
            LoadWriteScene();
        }
        else
        {
            //当前场景是游戏场景
            AppDomainBll.getInstance().IsReady = false;
            if (levelBannerScript!=null)
            {
                levelBannerScript.HideSpell();
                levelBannerScript.HideWord();
            }
            LoadPractiseScene();
        }
    }

    /// <summary>
    /// Ignored while a load is running. In a video scene it lets the queued run go on, counting it
    /// as a skip unless the current video list starts with "open.mp4". In any other scene it always
    /// sets haveSkin and moves forward: a write scene goes to practise, a practise scene goes to
    /// the next word or, after word 5, to the game, and any other scene goes to the next numbered
    /// scene.
    /// </summary>
    private static void ActionNext()
    {
        if (LoadingCtrl.getInstance().IsLoading)
        {
            return;
        }
        StopAudio();
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;
        if (sceneName == "RecommendVideoScene")
        {
            //当前场景是视频场景
            //看下场景中是否包含换肤视频
            BaseLoadCtrl currentLoading = LoadingCtrl.getInstance().GetCurrent();
            if (currentLoading!=null)
            {
                LoadVideoSceneCtrl videoLoad = currentLoading as LoadVideoSceneCtrl;
                if (videoLoad != null)
                {
                    IList<string> currentVideoNameList = videoLoad.VideoNameList;
                    // Skipping the opening video alone does not cost stars; skipping lesson or end
                    // videos does.
                    if (currentVideoNameList != null && currentVideoNameList.Count > 0 && currentVideoNameList[0] != "open.mp4")
                    {
                        haveSkin = true;
                    }
                }
            }
            LoadingCtrl.getInstance().GoLoading();
        }
        else
        {
            haveSkin = true;
            LoadingCtrl.getInstance().RemoveScene();
            if (sceneName.StartsWith(ChineseAppConst.WriteSceneName))
            {
                LoadPractiseScene();
            }
            else if (sceneName.StartsWith(ChineseAppConst.PractiseSceneName))
            {
                if (ChineseIndex == 5)
                {
                    AppDomainBll.getInstance().IsReady = false;
                    LoadGameScene();
                }
                else
                {
                    ChineseIndex++;
                    LoadLessonVideo(false);
                    LoadWriteScene();
                }
            }
            else
            {
                // Takes the number after "scene_" in the lower-cased name, so "Scene_2" gives 2
                // and loads "scene_3"; a name that does not parse gives 0 and nothing is loaded.
                int sceneIndex = DataConverter.ToInt(sceneName.ToLower().Replace("scene_", ""), 0);
                if (sceneIndex > 0)
                {
                    LoadScene("scene_" + (sceneIndex + 1));
                }
            }
        }
    }

    /// <summary>
    /// Stops the audio.
    /// </summary>
    private static void StopAudio()
    {
        // In the video scene it asks the player to pause by message; elsewhere it disables every
        // AudioSource found, except those on objects tagged "GameManager".
        Scene scene = SceneManager.GetActiveScene();
        if (scene.name == "RecommendVideoScene")
        {
            Messenger.Broadcast(MsgConst.PauseVideo);
            return;
        }
        AudioSource[] audioSourceList = GameObject.FindObjectsOfType<AudioSource>();
        if (audioSourceList == null || audioSourceList.Length == 0)
        {
            return;
        }
        for (int i = 0; i < audioSourceList.Length; i++)
        {
            AudioSource audioSource = audioSourceList[i];
            if (audioSource.gameObject.tag!= "GameManager")
            {
                audioSource.enabled = false;
            }
            else {
                Debug.Log("audioSource.gameObject.tag=" + audioSource.gameObject.name);
            }
        }
    }

    public static void SetLevelBannerStatus(LevelBannerStatus status)
    {
        if (levelBannerScript)
        {
            levelBannerScript.SetStatus(status);
        }
    }

    /// <summary>
    /// Closes the level banner.
    /// </summary>
    public static void CloseLevelBanner()
    {
        // The showing flag is cleared even when no banner exists.
        isShowingLevelBanner = false;
        if (levelBannerScript)
        {
            GameObject.Destroy(levelBannerScript.gameObject);
        }
    }

    /// <summary>
    /// Determines whether this instance is show tool panel.
    /// </summary>
    /// <returns><c>true</c> if this instance is show tool panel; otherwise, <c>false</c>.</returns>
    public static bool IsShowToolPanel()
    {
        return levelBannerScript != null && levelBannerScript.IsShowToolPanel();
    }

    /// <summary>
    /// Shows the level banner.
    /// </summary>
    public static void ShowLevelBanner()
    {
        isShowingLevelBanner = true;
        if (levelBannerScript)
        {
            levelBannerScript.gameObject.SetActive(true);
        }
    }

    public static void HideLevelBanner()
    {
        isShowingLevelBanner = false;
        if (levelBannerScript)
        {
            levelBannerScript.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike HideLevelBanner, this hides the banner but leaves isShowingLevelBanner as it was.
    /// </summary>
    public static void HideLevelBannerNoStatus()
    {
        if (levelBannerScript)
        {
            levelBannerScript.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the level over.
    /// </summary>
    private static void ShowLevelOver()
    {
        // The level-over prefab is created half a second later through GameManager.
        GameManager.Instance.WaitAction(0.5f, delegate ()
        {
            Debug.Log("ShowLevelOver levelId=" + LevelId);
            GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelOver"));
        });
    }

    /// <summary>
    /// Enables the play background audio.
    /// </summary>
    /// <returns><c>true</c>, if play background audio was enabled, <c>false</c> otherwise.</returns>
    public static bool EnablePlayBgAudio()
    {
        // A stored value of 1 turns background audio off; any other value, including the 0
        // returned when the key is missing, leaves it on.
        if (PlayerPrefs.GetInt(UserDefaultKey.BgAudioIndex) == 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Each tips variant creates a new prefab under the main camera and uses that camera for its
    /// canvas; the bottom variant places it by x with y 0, while the left and right variants use y
    /// with x 0.
    /// </summary>
    public static void ShowBottomTips(float x)
    {
        levelTips = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelBottomTips"));
        levelTips.transform.parent = Camera.main.gameObject.transform;
        levelTips.GetComponent<Canvas>().worldCamera = Camera.main;
        levelTips.name = "LevelTips";
        levelTips.GetComponent<LevelTips>().Show(x,0);
    }

    public static void ShowLeftTips(float y)
    {
        levelTips = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelLeftTips"));
        levelTips.transform.parent = Camera.main.gameObject.transform;
        levelTips.GetComponent<Canvas>().worldCamera = Camera.main;
        levelTips.name = "LevelTips";
        levelTips.GetComponent<LevelTips>().Show(0,y);
    }

    public static void ShowRightTips(float y)
    {
        levelTips = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelRightTips"));
        levelTips.transform.parent = Camera.main.gameObject.transform;
        levelTips.GetComponent<Canvas>().worldCamera = Camera.main;
        levelTips.name = "LevelTips";
        levelTips.GetComponent<LevelTips>().Show(0,y);
    }

    /// <summary>
    /// Does nothing when no tips object has been shown.
    /// </summary>
    public static void PlayTipsAudio(AudioSource audioSource, string audioPath, Action actionPlayEnd=null)
    {
        if (levelTips!=null)
        {
            levelTips.GetComponent<LevelTips>().PlayAudioPath(audioSource,audioPath,actionPlayEnd);
        }
    }

    public static void PlayTipsAudioClip(AudioSource audioSource, AudioClip audioClip, Action actionPlayEnd = null)
    {
        if (levelTips != null)
        {
            levelTips.GetComponent<LevelTips>().PlayAudioClip(audioSource,audioClip, actionPlayEnd);
        }
    }

    public static void HideTips()
    {
        if (levelTips != null)
        {
            levelTips.GetComponent<LevelTips>().HideLanbetro();
        }
    }

    /// <summary>
    /// Gives 2 gold for a finished write scene, then loads the practise scene for the same word.
    /// </summary>
    public static void CompleteWrite()
    {
        LevelSceneHelper.ForbidPauseScene = true;
        //播放放光动画和显示金币
        ShowGoldCollector(2, 0, new Action(() => {
            LoadPractiseScene();
        }), false);
    }

    /// <summary>
    /// Gives 2 gold for a finished practise scene. After word 5 it marks the lesson complete and
    /// shows the book before the game scene; before that it queues the next word's lesson video and
    /// write scene.
    /// </summary>
    public static void CompletePractise()
    {
        Debug.Log("CompletePractise");
        LevelSceneHelper.ForbidPauseScene = true;
        //播放放光动画和显示金币
        ShowGoldCollector(2, 0, new Action(() => {
            if (ChineseIndex == 5)
            {
                SetLevelBannerStatus(LevelBannerStatus.CompleteLesson);
                // The game scene is loaded only from the book's completion callback, so this path
                // goes on only while a banner exists.
                ShowBook(new Action(()=> {
                    AppDomainBll.getInstance().IsReady = false;
                    LoadGameScene();
                }));
            }
            else
            {
                ChineseIndex++;
                LoadLessonVideo(false);
                LoadWriteScene(); 
            }
        }), false);
    }

    private static void ShowBook(Action actionComplete)
    {
        if (levelBannerScript)
        {
            levelBannerScript.ShowBook(actionComplete);
        }
    }

    /// <summary>
    /// These banner wrappers each do nothing when there is no banner.
    /// </summary>
    public static void ShowSpell(string picName)
    {
        if (levelBannerScript)
        {
            levelBannerScript.ShowSpell(picName);
        }
    }

    public static void StopSpell()
    {
        if (levelBannerScript)
        {
            levelBannerScript.StopSpell();
        }
    }

    /// <summary>
    /// A right spelling answer only stops the spell, while AnswerRightWord passes the answer to the
    /// banner.
    /// </summary>
    public static void AnswerRightSpell()
    {
        StopSpell();
    }

    public static void HideSpell()
    {
        if (levelBannerScript)
        {
            levelBannerScript.HideSpell();
        }
    }

    public static void PlaySpellPath(AudioSource audioSource, string audioPath, Action actionPlayEnd = null)
    {
        if (levelBannerScript)
        {
            levelBannerScript.PlaySpellPath(audioSource, audioPath, actionPlayEnd);
        }
    }

    public static void PlaySpellClip(AudioSource audioSource, AudioClip audioClip, Action actionPlayEnd = null)
    {
        if (levelBannerScript)
        {
            levelBannerScript.PlaySpellClip(audioSource, audioClip, actionPlayEnd);
        }
    }

    public static void ShowWord(string firstWord, string secondWord, int studyIndex)
    {
        if (levelBannerScript)
        {
            levelBannerScript.ShowWord(firstWord, secondWord, studyIndex);
        }
    }

    public static void StopWord()
    {
        if (levelBannerScript)
        {
            levelBannerScript.StopWord();
        }
    }

    public static void AnswerRightWord()
    {
        if (levelBannerScript)
        {
            levelBannerScript.AnswerRightWord();
        }
    }

    public static void HideWord()
    {
        if (levelBannerScript)
        {
            levelBannerScript.HideWord();
        }
    }

    public static void PlayWordPath(AudioSource audioSource, string audioPath, Action actionPlayEnd = null)
    {
        if (levelBannerScript)
        {
            levelBannerScript.PlayWordPath(audioSource, audioPath, actionPlayEnd);
        }
    }

    public static void PlayWordClip(AudioSource audioSource, AudioClip audioClip, Action actionPlayEnd = null)
    {
        if (levelBannerScript)
        {
            levelBannerScript.PlayWordClip(audioSource, audioClip, actionPlayEnd);
        }
    }

    public static void PlayClip(AudioSource audioSource, AudioClip audioClip, Action actionPlayEnd = null)
    {
        if (levelBannerScript)
        {
            levelBannerScript.PlayClip(audioSource, audioClip, actionPlayEnd);
        }
    }

    /// <summary>
    /// Common folder under the game path for the current LevelId.
    /// </summary>
    public static string GetGameCommonPath()
    {
    	return RecommendResService.getInstance().GetGamePath(ChineseSceneHelper.LevelId) + "Common/";
    }
}
