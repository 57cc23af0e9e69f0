/*
 * Static coordinator for a math lesson made of numbered scenes plus a lesson video played in
 * RecommendVideoScene. Each scene or video is built as a loader, added to LoadingCtrl and started
 * with GoLoading. Navigation comes from the LevelTool callbacks wired in AddLevelTool and from
 * each loader's back and reset callbacks. The Pre, Next, back and reset handlers each remove the
 * current LoadingCtrl entry before adding the next one. Scenes report results through SetWrong and
 * ShowGoldCollector, which keep per-scene best values keyed by the active scene name. Complete
 * sums these into Gold and Star and then plays the ending video.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
public class MathSceneHelper
{
    /// <summary>
    /// Level whose files RecommendResService resolves. A value of 1 is also the only one that marks
    /// videos as inBundle.
    /// </summary>
    public static int LevelId = 0;
    public static int Gold = 0;
    public static int Star=0;
    public static bool isUpdateLevelStatus = false;
    private static string levelName;
    private static LevelTool levelToolScript;

    /// <summary>
    /// Per-scene results keyed by active scene name: dicWrong keeps the lowest mistake count
    /// reported, dicGold the highest coin count. Both are cleared only when LoadFirstScene receives
    /// a name.
    /// </summary>
    private static IDictionary<string, int> dicWrong = new Dictionary<string, int>();
    private static IDictionary<string, int> dicGold = new Dictionary<string, int>();

    /// <summary>
    /// Set by ActionNext and cleared by LoadFirstScene. When it is true at Complete, the rating is
    /// one star regardless of mistakes.
    /// </summary>
    private static bool haveSkin = false;

    public static bool isShowingLevelTool = false;

    private static GameObject levelTips;
    /// <summary>
    /// 播放视频
    /// </summary>
    /// <param name="videoName"></param>
    public static void LoadVideo(string videoName, bool immediately = true)
    {
        Debug.Log("LoadVideo >>>执行");
        IList<string> videoList = new List<string>();
        videoList.Add(videoName);
        LoadVideo(videoList, immediately);
    }

    /// <summary>
    /// 批量播放视频
    /// </summary>
    /// <param name="videoNameList"></param>
    public static void LoadVideo(IList<string> videoNameList, bool immediately = true)
    {
        EnterVideo(videoNameList, immediately, LoadingType.TransitionMath);
    }

    private static void EnterVideo(IList<string> videoNameList, bool immediately = true, LoadingType loadingType = LoadingType.TransitionMath)
    {
        IList<string> videoList = new List<string>();
        for (int i = 0; i < videoNameList.Count; i++)
        {
            var videoName = videoNameList[i];
            // Each name becomes a file path under the current LevelId. VideoNameList keeps the
            // bare names alongside the paths.
            string filePath = RecommendResService.getInstance().GetVideoFilePath(LevelId, videoName);
            videoList.Add(filePath);
        }

        LoadVideoSceneCtrl loadSceneCtrl = new LoadVideoSceneCtrl();
        loadSceneCtrl.VideoList = videoList;
        loadSceneCtrl.VideoNameList = videoNameList;
        loadSceneCtrl.LevelId = LevelId;
        loadSceneCtrl.ActionBack = () => ActionBack();
        loadSceneCtrl.ActionReset = () => ActionReset();
        loadSceneCtrl.VideoSceneName = "RecommendVideoScene";
        loadSceneCtrl.NoAddBackButton = true;
        if (LevelId == 1)
        {
            loadSceneCtrl.inBundle = true;
        }
        else
        {
            loadSceneCtrl.inBundle = false;
        }

        loadSceneCtrl.LoadSceneType = loadingType;
        loadSceneCtrl.AutoTranstion = false;
        LoadingCtrl.getInstance().AddScene(loadSceneCtrl);

        // With immediately false the loader is only added, so a caller can add more entries before
        // a single GoLoading starts them.
        if (immediately)
        {
            LoadingCtrl.getInstance().GoLoading();
        }
    }

    /// <summary>
    /// Restarts the lesson at scene_1 and clears the coin total and skip flag. The per-scene
    /// mistake and coin tables are cleared only when a lesson starts by name, so a restart keeps
    /// its earlier results toward the rating.
    /// </summary>
    public static void LoadFirstScene(string name = null)
    {
        if (name != null)
        {
            levelName = name;
            dicWrong.Clear();
            dicGold.Clear();
        }
        Gold = 0;
        haveSkin = false;
        LoadScene("scene_1", true);
    }

    public static void ActionBack()
    {
        Debug.Log("ActionBack");
        GameManager.Instance.HideBtnBack();
        CloseLevelTool();

        LoadBackSceneCtrl back = new LoadBackSceneCtrl();//场景数据清理控制器      
        back.ClearResources = true;//清理本节内的数据
        back.LoadSceneType = LoadingType.TransitionMath;
        back.BackSceneName = "AppRecommendDetails";
        // The current scene's entry is removed before the return loader to AppRecommendDetails is
        // added and started.
        LoadingCtrl.getInstance().RemoveScene();
        LoadingCtrl.getInstance().AddScene(back);
        GoLoading();
    }

    private static void ActionReset()
    {
        // No name is passed, so levelName and the per-scene tables survive the restart.
        LoadingCtrl.getInstance().RemoveScene();
        LoadFirstScene();
    }

    /// <summary>
    /// 加载场景
    /// 通过LoadingCtrl管理
    /// </summary>
    /// <param name="sceneName">游戏场景名称</param>
    public static void LoadScene(string sceneName, bool immediately = true)
    {
        // The scene bundle, the shared levelresources bundle and the patch assembly are all
        // resolved for the same LevelId.
        string scenePath = RecommendResService.getInstance().GetAssetBundleFilePath(LevelId, sceneName);
        string assetPath = RecommendResService.getInstance().GetAssetBundleFilePath(LevelId, "levelresources");
        string assemblyPath = RecommendResService.getInstance().GetDllFilePath(LevelId);

        MathHotPatchCtrl loadSceneCtrl = new MathHotPatchCtrl();//加载场景控制器
        loadSceneCtrl.ModuleName = RecommendResService.getInstance().ModuleName;
        loadSceneCtrl.LevelId = LevelId;
        loadSceneCtrl.clearMainResources = false;//进入场景不需要清理本节内的数据
        loadSceneCtrl.ScenePath = scenePath;
        loadSceneCtrl.AssetPath = assetPath;
        loadSceneCtrl.AssemblyPath = assemblyPath;
        loadSceneCtrl.SceneName = sceneName;
        loadSceneCtrl.ActionBack = () => ActionBack();
        loadSceneCtrl.ActionReset = () => ActionReset();
        loadSceneCtrl.NoAddBackButton = true;
        loadSceneCtrl.LoadSceneType = LoadingType.TransitionMath;
        loadSceneCtrl.AutoTranstion = false;
        LoadingCtrl.getInstance().AddScene(loadSceneCtrl);

        GoLoading();
    }

    public static void LoadVideoAndScene(string videoName, string sceneName)
    {
        // The video is added without starting. LoadScene then adds the scene and calls GoLoading,
        // so both entries are present when loading begins.
        LoadVideo(videoName, false);
        LoadScene(sceneName, true);
    }

    /// <summary>
    /// 开始加载
    /// </summary>
    public static void GoLoading()
    {
        LoadingCtrl.getInstance().GoLoading();
    }

    /// <summary>
    /// 显示奖励星星
    /// </summary>
    public static void Complete()
    {
        // Records 5 coins for the current scene, keeping a higher earlier value. The callback runs
        // after the collector animation ends.
        MathSceneHelper.ShowGoldCollector(5, 0, () =>
        {
            int totalGold = 0;
            // Sums the best coin count of every scene recorded since the lesson started; for
            // example, entries 3, 5 and 5 give Gold 13.
            foreach (var dicItem in dicGold)
            {
                totalGold += dicItem.Value;
            }
            MathSceneHelper.Gold = totalGold;
            Debug.Log("汇总金币：" + MathSceneHelper.Gold);

            if (haveSkin)
            {
                //获得过能量血
                MathSceneHelper.Star = 1;//1星
            }
            else
            {
                //没获得过能量血
                int totalWrongNum = 0;
                // The lowest mistake count of each scene is summed. More than 10 gives one star, 5
                // to 10 gives two, and under 5 gives three; for example, 2 + 4 = 6 gives two
                // stars.
                foreach (var dicItem in dicWrong)
                {
                    totalWrongNum += dicItem.Value;
                }

                if (totalWrongNum > 10)
                {
                    MathSceneHelper.Star = 1;//1星
                }
                else if (totalWrongNum <= 10 && totalWrongNum >= 5)
                {
                    MathSceneHelper.Star = 2;//2星
                }
                else
                {
                    MathSceneHelper.Star = 3;//3星
                }
            }

            Debug.Log("汇总星星：" + Star);
            HideTips();
		    if (levelToolScript != null) {
		        // End hides the step markers and title and disables both arrows. The scene number
		        // plays no part for End.
		        levelToolScript.SetStatus (LevelTool.LevelToolStatus.End, 4);
		    }
		    
            LoadVideo("end.mp4", true);
        }, false);
    }

    public static void GoMainScene()
    {
    }

    public static void ShowGoldCollector( int  gold_count, int  anim, System.Action callback, bool lastScene=false)
    {
        ShowGoldCollector(gold_count, anim, callback, lastScene, true);
    }

    public static void ShowGoldCollector( int  gold_count, int  anim, System.Action callback, bool lastScene, bool showCanvas)
    {
        string sceneName = SceneManager.GetActiveScene().name;
        // Keeps the scene's highest count: a stored 3 followed by 5 becomes 5, while a following 2
        // leaves 3.
        if (dicGold.ContainsKey(sceneName))
        {
            int curWGold = dicGold[sceneName];
            if (gold_count > curWGold)
            {
                //更新最大值
                dicGold[sceneName] = gold_count;
            }
        }
        else
        {
            dicGold.Add(sceneName, gold_count);
        }

        // With lastScene the coins are only recorded and the callback runs at once, with no
        // animation.
        if (lastScene)
        {
            callback?.Invoke();
            return;
        }

        int gold_value = 0;

        // Reuses a collector already in the scene; otherwise the prefab is loaded from Resources.
        GameObject _go = GameObject.Find("GoldCollecter");
        if (_go == null) {
            _go = GameObject.Instantiate (Resources.Load<GameObject> ("Prefabs/HappyTown/GoldCollecter"));
        }
        // Strips the "(Clone)" suffix Instantiate adds, so GameObject.Find above matches this
        // object on a later call.
        _go.name = _go.name.Replace ("(Clone)", "");
        // showCanvas toggles the collector's background child.
        _go.transform.Find("bg").gameObject.SetActive (showCanvas);
        GoldCollectAnimation script = _go.GetComponent<GoldCollectAnimation> ();
        script.PlayFaceAnimationWait (anim, () => {
        });

        if (gold_value == 0) {
            script.coinCount = gold_count;
            script.StartCounter ();
        }


        // On the face's end event, coin animation "7" and clip 4 play. After the duration of "7",
        // animation "8" plays and the face animation continues; when that ends, the callback runs
        // and the collector is destroyed.
        ObliqueThrowPool.ProxyFace.BindEndEvent (() => {
            script.gold.animation.Play ("7", -1);
            script.player.clip = script.clips [4];
            script.player.Play ();
            AsyncThread.AsyncEvent._instance.Create (() => {
                script.gold.animation.Play ("8", -1);
                script.PlayFaceAnimationContinue (anim, () => {
                    callback();
                    GameObject.Destroy (_go);
                });
            }, script.gold.animation.GetState ("7")._duration, true);
        });
    }
    public static void SetWrong(int num)
    {
        Debug.Log("SetWrong num=" + num);
        string sceneName = SceneManager.GetActiveScene().name;
        // Keeps the lowest count per scene, so a better retry improves the rating: 6 then 3 stores
        // 3, and a later 8 leaves 3.
        if (dicWrong.ContainsKey(sceneName))
        {
            int curWNum = dicWrong[sceneName];
            if (num < curWNum)
            {
                //更新星星的最小值
                dicWrong[sceneName] = num;
            }
        }
        else
        {
            dicWrong.Add(sceneName, num);
        }
    }

    public static void SetSceneProgress(int totalNum, int finishNum)
    {
    }

    public static void AddLevelTool()
    {
        isShowingLevelTool = true;
        // Created only once, and LevelTool marks itself DontDestroyOnLoad so it persists across
        // scenes. After CloseLevelTool destroys it, Unity's null comparison on the destroyed
        // object is true, so the next call builds a fresh tool.
        if (levelToolScript == null)
        {
            GameObject toolObject = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelTool"));
            toolObject.name = "LevelTool";
            levelToolScript = toolObject.GetComponent<LevelTool>();
            levelToolScript.Show(levelName);
            levelToolScript.ActionBack = () => ActionBack();
            levelToolScript.ActionReset = () => ActionReset();
            levelToolScript.ActionPre = () => ActionPre();
            levelToolScript.ActionNext = () => ActionNext();
            levelToolScript.TotalScene = GetTotalScene();
        }
    }

    private static void ActionPre()
    {
        // Sound is cut before leaving: the video is paused in the video scene, or other audio
        // sources are disabled.
        StopAudio();
        LoadingCtrl.getInstance().RemoveScene();
        Scene sceneActive = SceneManager.GetActiveScene();
        string sceneName = sceneActive.name;
        if (sceneName == "RecommendVideoScene")
        {
            LoadScene("scene_1");
        }

        // Going back from scene_2 replays the lesson video, then scene_2.
        if (sceneName == "scene_2")
        {
            LoadVideoAndScene("lesson.mp4", "scene_2");
            return;
        }

        // Takes the number from the name: "scene_3" becomes "3", so Pre loads scene_2 here and
        // Next loads scene_4.
        int sceneIndex = DataConverter.ToInt(sceneName.ToLower().Replace("scene_", ""));
        if (sceneIndex > 0)
        {
            LoadScene("scene_" + (sceneIndex - 1));
        }
    }

    private static void ActionNext()
    {
        StopAudio();
        // Using Next sets haveSkin, which limits the final rating to one star until the lesson
        // restarts.
        haveSkin = true;
        LoadingCtrl.getInstance().RemoveScene();
        Scene sceneActive = SceneManager.GetActiveScene();
        string sceneName = sceneActive.name;
        if (sceneName == "RecommendVideoScene")
        {
            LoadScene("scene_2");
        }

        // From scene_1 the lesson video plays first, then scene_2.
        if (sceneName == "scene_1")
        {
            LoadVideoAndScene("lesson.mp4", "scene_2");
            return;
        }

        int sceneIndex = DataConverter.ToInt(sceneName.ToLower().Replace("scene_", ""));
        if (sceneIndex > 0)
        {
            LoadScene("scene_" + (sceneIndex + 1));
        }
    }

    private static void StopAudio()
    {
        Scene sceneActive = SceneManager.GetActiveScene();
        if (sceneActive.name == "RecommendVideoScene")//视频处理
        {
            Messenger.Broadcast(MsgConst.PauseVideo);
            return;
        }

        AudioSource[] audioSources = GameObject.FindObjectsOfType<AudioSource>();
        if (audioSources != null && audioSources.Length > 0)
        {
            for (int i = 0; i < audioSources.Length; i++)
            {
                AudioSource audioSource = audioSources[i];
                // Sources on objects tagged GameManager keep playing, and every other source found
                // is disabled.
                if (audioSource.gameObject.tag != "GameManager")
                {
                    audioSource.enabled = false;
                }
                else
                {
                    Debug.Log("audioSource.gameObject.tag=" + audioSource.gameObject.name);
                }
            }
        }

    }

    public static void SetLevelToolStatus(string sceneName)
    {
        if (levelToolScript != null)
        {
            // Step mapping: scene_1 is Know at 1, the video scene is Lesson at 2, and scene_n is
            // Game at n. With TotalScene 4, scene_4 turns Next off.
            if (sceneName == "scene_1")
            {
                levelToolScript.SetStatus(LevelTool.LevelToolStatus.Know,1);
                return;
            }

            if (sceneName == "RecommendVideoScene")
            {
                levelToolScript.SetStatus(LevelTool.LevelToolStatus.Lesson, 2);
                return;
            }

            int sceneIndex = DataConverter.ToInt(sceneName.ToLower().Replace("scene_", ""));
            levelToolScript.SetStatus(LevelTool.LevelToolStatus.Game, sceneIndex);
        }
    }

    public static void CloseLevelTool()
    {
        isShowingLevelTool = false;
        if (levelToolScript != null)
        {
            GameObject.Destroy(levelToolScript.gameObject);
        }
    }

    public static bool IsShowToolPanel()
    {
        if (levelToolScript != null)
        {
            return levelToolScript.IsShowToolPanel();
        }
        return false;
    }

    public static void ShowLevelTool()
    {
        isShowingLevelTool = true;
        if (levelToolScript != null)
        {
            levelToolScript.gameObject.SetActive(true);
        }
    }

    public static void HideLevelTool()
    {
        isShowingLevelTool = false;
        if (levelToolScript != null)
        {
            levelToolScript.gameObject.SetActive(false);
        }
    }

    public static void HideLevelToolNoStatus()
    {
        // Hides the tool without clearing isShowingLevelTool.
        if (levelToolScript != null)
        {
            levelToolScript.gameObject.SetActive(false);
        }
    }

    private static int GetTotalScene()
    {
        // Fixed count handed to LevelTool.TotalScene, which decides where Next turns off.
        return 4;
    }

    public static bool EnablePlayBgAudio()
    {
        // PlayerPrefs returns 0 for a missing key, so background audio is allowed unless the
        // stored index is exactly 1.
        int bgAudioIndex = PlayerPrefs.GetInt(UserDefaultKey.BgAudioIndex);
        if (bgAudioIndex == 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public static void ShowBottomTips(float x)
    {
        // Each call instantiates a new tips prefab and replaces levelTips. The prefab is parented
        // to the main camera, and its canvas is rendered by that camera.
        levelTips = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelBottomTips"));
        levelTips.transform.parent = Camera.main.gameObject.transform;
        levelTips.GetComponent<Canvas>().worldCamera = Camera.main;
        levelTips.name = "LevelTips";
        levelTips.GetComponent<LevelTips>().Show(x, 0);
    }

    public static void ShowLeftTips(float y)
    {
        levelTips = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelLeftTips"));
        levelTips.transform.parent = Camera.main.gameObject.transform;
        levelTips.GetComponent<Canvas>().worldCamera = Camera.main;
        levelTips.name = "LevelTips";
        levelTips.GetComponent<LevelTips>().Show(0, y);
    }

    public static void ShowRightTips(float y)
    {
        levelTips = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/LevelRightTips"));
        levelTips.transform.parent = Camera.main.gameObject.transform;
        levelTips.GetComponent<Canvas>().worldCamera = Camera.main;
        levelTips.name = "LevelTips";
        levelTips.GetComponent<LevelTips>().Show(0, y);
    }

    public static void PlayTipsAudio(AudioSource audioSource, string audioPath, Action actionPlayEnd = null)
    {
        // Does nothing until one of the Show*Tips methods has created the tips.
        if (levelTips != null)
        {
            levelTips.GetComponent<LevelTips>().PlayAudioPath(audioSource, audioPath, actionPlayEnd);
        }
    }

    public static void PlayTipsAudioClip(AudioSource audioSource, AudioClip audioClip, Action actionPlayEnd = null)
    {
        if (levelTips != null)
        {
            levelTips.GetComponent<LevelTips>().PlayAudioClip(audioSource, audioClip, actionPlayEnd);
        }
    }

    public static void HideTips()
    {
        if (levelTips != null)
        {
            levelTips.GetComponent<LevelTips>().HideLanbetro();
        }
    }
}
