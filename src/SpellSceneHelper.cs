/*
 * Static entry points that queue loading steps on LoadingCtrl for the current LevelId: intro and
 * ending videos, hot-patched level scenes, the three write scenes, and a back step to the
 * AppRecommendDetails scene. Each builder sets ActionBack as its back callback and TransitionSpell
 * as its loading type, then adds itself with AddScene; GoLoading runs the queue, so steps added
 * without it wait for a later call. It also shows the gold collector prefab and sequences its
 * animations before running a callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpellSceneHelper
{
    /// <summary>
    /// Read by every path lookup below, so it must be set before any load call.
    /// </summary>
    public static int LevelId;
    public static int Star;
    public static int Gold;
    public static bool isUpdateLevelStatus = false;

    public static void LoadFirstScene()
    {
        // The two videos are only queued; LoadWriteScene adds its step after them and starts
        // loading.
        List<string> videoList = new List<string>();
        videoList.Add("open.mp4");
        videoList.Add("lesson_1.mp4");
        LoadVideo(videoList, false);
        LoadWriteScene();
    }

    public static void LoadVideo(string videoName, bool immediately = true)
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
    /// Each name is resolved to a file path for LevelId; the resolved paths and the original names
    /// both go to the controller, in the same order.
    /// </summary>
    private static void EnterVideo(IList<string> videoNameList, bool immediately = true, LoadingType loadingType = LoadingType.TransitionSpell)
    {
        IList<string> videoList = new List<string>();
        for (int i = 0; i < videoNameList.Count; i++)
        {
            string videoName = videoNameList[i];
            string videoUrl = RecommendResService.getInstance().GetVideoFilePath(LevelId, videoName);
            videoList.Add(videoUrl);
        }

        LoadVideoSceneCtrl videoCtrl = new LoadVideoSceneCtrl();
        videoCtrl.VideoList = videoList;
        videoCtrl.VideoNameList = videoNameList;
        videoCtrl.LevelId = LevelId;
        videoCtrl.VideoSceneName = "RecommendVideoScene";
        videoCtrl.ActionBack = ActionBack;

        // Only level 1 marks its videos as packed in a bundle.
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
        if (immediately)
        {
            LoadingCtrl.getInstance().GoLoading();
        }
    }

    public static void ActionBack()
    {
        Debug.Log("ActionBack");
        // Calls RemoveScene on LoadingCtrl, adds a step back to AppRecommendDetails with
        // ClearResources set, and starts loading at once.
        GameManager.Instance.HideBtnBack();

        LoadBackSceneCtrl backScene = new LoadBackSceneCtrl();
        backScene.ClearResources = true;
        backScene.LoadSceneType = LoadingType.TransitionSpell;
        backScene.BackSceneName = "AppRecommendDetails";

        LoadingCtrl.getInstance().RemoveScene();
        LoadingCtrl.getInstance().AddScene(backScene);
        GoLoading();
    }

    public static void LoadScene(string sceneName, bool immediately = true)
    {
        // The scene and the shared levelresources bundle come from the same level bundle location,
        // and the DLL path supplies the hot-patch assembly.
        string scenePath = RecommendResService.getInstance().GetAssetBundleFilePath(LevelId, sceneName);
        string assetPath = RecommendResService.getInstance().GetAssetBundleFilePath(LevelId, "levelresources");
        string assemblyPath = RecommendResService.getInstance().GetDllFilePath(LevelId);

        LoadHotPatchCtrl hotCtrl = new LoadHotPatchCtrl();
        hotCtrl.ModuleName = RecommendResService.getInstance().ModuleName;
        hotCtrl.LevelId = LevelId;
        hotCtrl.clearMainResources = false;
        hotCtrl.ScenePath = scenePath;
        hotCtrl.AssetPath = assetPath;
        hotCtrl.AssemblyPath = assemblyPath;
        hotCtrl.SceneName = sceneName;
        hotCtrl.ActionBack = ActionBack;
        hotCtrl.LoadSceneType = LoadingType.TransitionSpell;
        hotCtrl.AutoTranstion = false;

        LoadingCtrl.getInstance().AddScene(hotCtrl);
        GoLoading();
    }

    // 加载写字场景
    public static void LoadWriteScene()
    {
        IList<string> scenePathList = new List<string>();
        string writePath = RecommendResService.getInstance().GetWriteAssetBundlePath(LevelId);

        // Names are appended directly to the write bundle path, with no separator added.
        string scenePath_0 = writePath + "writescene_1";
        string scenePath_1 = writePath + "writescene_2";
        string scenePath_2 = writePath + "writescene_3";
        scenePathList.Add(scenePath_0);
        scenePathList.Add(scenePath_1);
        scenePathList.Add(scenePath_2);

        string assetPath = RecommendResService.getInstance().GetWriteAssetBundlePath(LevelId) + "writeresources";
        // The write scenes load with no assembly, and ScenePath is left null in favour of
        // ScenePathList, with writescene_1 as the scene to open.
        string assemblyPath = null;

        LoadHotPatchCtrl hotCtrl = new LoadHotPatchCtrl();
        hotCtrl.ModuleName = RecommendResService.getInstance().ModuleName;
        hotCtrl.LevelId = LevelId;
        hotCtrl.clearMainResources = false;
        hotCtrl.ScenePath = null;
        hotCtrl.ScenePathList = scenePathList;
        hotCtrl.AssetPath = assetPath;
        hotCtrl.AssemblyPath = assemblyPath;
        hotCtrl.SceneName = "writescene_1";
        hotCtrl.ActionBack = ActionBack;
        hotCtrl.LoadSceneType = LoadingType.TransitionSpell;
        hotCtrl.AutoTranstion = false;

        LoadingCtrl.getInstance().AddScene(hotCtrl);
        GoLoading();
    }

    public static void LoadVideoAndScene(string videoName, string sceneName)
    {
        // The video step is only queued; LoadScene then adds the scene step and calls GoLoading,
        // so both run from this one call.
        LoadVideo(videoName, false);
        LoadScene(sceneName, true);
    }

    public static void GoLoading()
    {
        LoadingCtrl.getInstance().GoLoading();
    }

    public static void Complete()
    {
    }

    public static void CompleteLevel(string videoName)
    {
        List<string> videoNameList = new List<string>();
        videoNameList.Add(videoName);
        // The level's closing video is followed by the trailer, and loading starts at once.
        videoNameList.Add("trailer.mp4");

        LoadVideo(videoNameList, true);
    }

    /// <summary>
    /// These overloads fill in lastScene as false and showCanvas as true.
    /// </summary>
    public static void ShowGoldCollector(int gold_count, int anim, System.Action callback)
    {
        ShowGoldCollector(gold_count, anim, callback, false);
    }

    public static void ShowGoldCollector(int gold_count, int anim, System.Action callback, bool lastScene = false)
    {
        ShowGoldCollector(gold_count, anim, callback, lastScene, true);
    }

    public static void ShowGoldCollector(int gold_count, int anim, System.Action callback, bool lastScene, bool showCanvas)
    {
        string name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        // On the last scene the collector is skipped and callback, if present, runs at once.
        if (lastScene)
        {
            callback?.Invoke();
            return;
        }

        int isChange = 0;
        // Reuses a collector already in the scene, otherwise instantiates the prefab; stripping
        // "(Clone)" keeps the name equal to what Find looks for on the next call.
        GameObject _go = GameObject.Find("GoldCollecter");
        if (_go == null)
        {
            _go = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/HappyTown/GoldCollecter"));
        }
        _go.name = _go.name.Replace("(Clone)", "");
        // showCanvas toggles only the bg child; the counter and animations run either way.
        _go.transform.Find("bg").gameObject.SetActive(showCanvas);
        GoldCollectAnimation script = _go.GetComponent<GoldCollectAnimation>();
        script.PlayFaceAnimationWait(anim, () => {});

        if (isChange == 0)
        {
            script.coinCount = gold_count;
            script.StartCounter();
        }

        ObliqueThrowPool.ProxyFace.BindEndEvent(() =>
        {
            // When the event bound through ObliqueThrowPool.ProxyFace fires, the gold animation
            // plays state 7 and the player plays clip index 4, so clips needs at least five
            // entries.
            script.gold.animation.Play("7", -1);
            script.player.clip = script.clips[4];
            script.player.Play();

            // Waits for state "7" to finish before playing "8", then runs callback and destroys the
            // collector; callback is invoked without a null check here.
            AsyncThread.AsyncEvent._instance.Create(() =>
            {
                script.gold.animation.Play("8", -1);
                script.PlayFaceAnimationContinue(anim, () =>
                {
                    callback();
                    GameObject.Destroy(_go);
                });
            }, script.gold.animation.GetState("7")._duration, true);
        });
    }
}
