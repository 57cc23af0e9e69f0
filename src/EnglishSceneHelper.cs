/*
 * Static entry points that queue loading steps for the current level on the shared LoadingCtrl.
 * Steps cover video playback, scenes loaded from the level's downloaded bundles and assembly, and
 * the return to AppRecommendDetails. LevelId must be set first, since every path is built from it.
 * Most methods add steps with AddScene and then start the queue with GoLoading, while immediately
 * false only adds, so several steps can be queued before one start. Every video and scene step
 * gets ActionBack as its back handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DragonBonesDORSAVIK;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnglishSceneHelper
{
    public static int LevelId { get; set; }

    public static bool isUpdateLevelStatus;

    public static void LoadVideo (string videoName, bool immediately = true)
    {
        Debug.Log ("LoadVideo >>>执行");
        IList<string> videoNameList = new List<string> ();
        videoNameList.Add (videoName);
        LoadVideo (videoNameList, immediately);
    }

    public static void LoadVideo (IList<string> videoNameList, bool immediately = true)
    {
        EnterVideo (videoNameList, immediately);
    }

    private static void EnterVideo (IList<string> videoNameList, bool immediately = true, LoadingType loadingType = LoadingType.TransitionEnglish)
    {
        // Each bare name becomes a full path under the level's Video folder. For LevelId 3 and
        // "lesson.mp4", the path is GetItemPath(3) + "Video/lesson.mp4", while VideoNameList keeps
        // the bare names.
        IList<string> videoList = new List<string> ();
        for (int i = 0; i < videoNameList.Count; i++)
        {
            string name = videoNameList[i];
            string fileName = RecommendResService.getInstance ().GetVideoFilePath (LevelId, name);
            videoList.Add (fileName);
        }
        LoadVideoSceneCtrl loadScene = new LoadVideoSceneCtrl();
        loadScene.VideoList = videoList;
        loadScene.VideoNameList = videoNameList;
        loadScene.LevelId = LevelId;
        loadScene.VideoSceneName = "RecommendVideoScene";
        loadScene.ActionBack = ActionBack;

        if (LevelId == 1)
        {
            loadScene.inBundle = true;
        }
        else {
            loadScene.inBundle = false;
        }
        loadScene.LoadSceneType = loadingType;
        loadScene.AutoTranstion = false;
        LoadingCtrl.getInstance().AddScene(loadScene);

        // Without this call, the step waits in the queue until a later GoLoading.
        if (immediately)
        {
            LoadingCtrl.getInstance().GoLoading();
        }
    }
    public static void LoadCardScene ()
    {
        // Gold is reset to 0 and two videos are added without starting, ahead of the card step.
        // The card step loads only a bundle from the level's Card folder, with null scene and
        // assembly paths and main resources cleared. GoLoading then starts the queue.
        Gold = 0;
        IList<string> videoNameList = new List<string>();
        videoNameList.Add("scene_1.mp4");
        videoNameList.Add("lesson.mp4");
        LoadVideo(videoNameList, false);

        string sceneName = "ClickCard";
        string resPath = RecommendResService.getInstance().GetCardAssetBundlePath(LevelId) + "levelresources";
        LoadHotPatchCtrl loadScene = new LoadHotPatchCtrl();
        loadScene.ModuleName = RecommendResService.getInstance().ModuleName;
        loadScene.LevelId = LevelId;
        loadScene.clearMainResources = true;
        loadScene.ScenePath = null;
        loadScene.AssetPath = resPath;
        loadScene.AssemblyPath = null;
        loadScene.SceneName = sceneName;
        loadScene.ActionBack = ActionBack;
        loadScene.LoadSceneType = LoadingType.TransitionEnglish;
        loadScene.AutoTranstion = false;
        LoadingCtrl.getInstance().AddScene(loadScene);
        GoLoading();
    }

    public static void LoadReadScene ()
    {
        IList<string> videoNameList = new List<string>();
        videoNameList.Add("scene_2.mp4");
        videoNameList.Add("scene_3.mp4");
        EnterVideo(videoNameList, false);

        LoadScene("scene_1");
    }

    public static void ActionBack ()
    {
        Debug.Log ("ActionBack");
        GameManager.Instance.HideBtnBack ();
        // RemoveScene runs before the back step is added. The back step clears resources and is
        // started at once.
        LoadBackSceneCtrl loadScene = new LoadBackSceneCtrl();
        loadScene.ClearResources = true;
        loadScene.LoadSceneType = LoadingType.TransitionEnglish;
        loadScene.BackSceneName = "AppRecommendDetails";
        LoadingCtrl.getInstance().RemoveScene();
        LoadingCtrl.getInstance().AddScene(loadScene);
        GoLoading();
    }

    static void ActionReset ()
    {
        // Rebuilds the card sequence through LoadCardScene, which also sets Gold back to 0.
        LoadingCtrl.getInstance().RemoveScene ();
        LoadCardScene ();
    }

    public static void LoadScene (string sceneName, bool immediately = true)
    {
        // Scene bundle, shared "levelresources" bundle and assembly all come from
        // RecommendResService for the current LevelId. Main resources are kept here, unlike in the
        // card scene.
        string scenePath = RecommendResService.getInstance ().GetAssetBundleFilePath (LevelId, sceneName);
        string resPath = RecommendResService.getInstance ().GetAssetBundleFilePath (LevelId, "levelresources");
        string assemblyPath = RecommendResService.getInstance ().GetDllFilePath (LevelId);
        LoadHotPatchCtrl loadScene = new LoadHotPatchCtrl();
        loadScene.ModuleName = RecommendResService.getInstance().ModuleName;
        loadScene.LevelId = LevelId;
        loadScene.clearMainResources = false;
        loadScene.ScenePath = scenePath;
        loadScene.AssetPath = resPath;
        loadScene.AssemblyPath = assemblyPath;
        loadScene.SceneName = sceneName;
        loadScene.ActionBack = ActionBack;
        loadScene.LoadSceneType = LoadingType.TransitionEnglish;
        loadScene.AutoTranstion = false;
        LoadingCtrl.getInstance().AddScene(loadScene);

        GoLoading ();
    }

    public static void LoadVideoAndScene(string videoName, string sceneName)
    {
        // The video is only queued, so the GoLoading inside LoadScene starts both steps.
        LoadVideo(videoName, false);

        LoadScene(sceneName);
    }

    public static void GoLoading ()
    {
        LoadingCtrl.getInstance ().GoLoading ();
    }

    public static void Complete ()
    {
        Debug.Log ("Complete");
        LoadVideo("scene_4.mp4");
    }

    public static void CompleteLevel()
    {
    }

    public static void GoMainScene(){
    }

	public static int Star;
    public static int Gold;

    public static void ShowGoldCollector(int gold_count, int anim, Action callback)
    {
        ShowGoldCollector(gold_count, anim, callback, false);
    }

    public static void ShowGoldCollector(int gold_count, int anim, Action callback, bool lastScene = false)
    {
        ShowGoldCollector(gold_count, anim, callback, lastScene,true);
    }

    public static void ShowGoldCollector(int gold_count, int anim, Action callback, bool lastScene, bool showCanvas)
    {
        string sceneName = SceneManager.GetActiveScene().name;
        // On the last scene the callback runs at once and no overlay is shown.
        if (lastScene)
        {
            callback?.Invoke();
            return;
        }

        int type = 0;
            // Reuses a collector already in the scene, otherwise instantiates the prefab.
            // Stripping "(Clone)" lets the next Find by name locate it.
            GameObject go = GameObject.Find("GoldCollecter");
            if (go == null) go = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/HappyTown/GoldCollecter"));

            go.name = go.name.Replace("(Clone)", "");

            go.transform.Find("bg").gameObject.SetActive(showCanvas);

            GoldCollectAnimation script = go.GetComponent<GoldCollectAnimation>();

            script.PlayFaceAnimationWait(anim, delegate ()
            {
            });

            // type is fixed at 0, so the counter is always set to gold_count and started.
            if (type == 0)
            {
                script.coinCount = gold_count;
                script.StartCounter();
            }

            // When the bound end event fires, gold animation "7" plays with clip 4. After the
            // duration of state "7", animation "8" plays and the face animation continues. When
            // that finishes, the callback runs and the collector is destroyed.
            ObliqueThrowPool.ProxyFace.BindEndEvent(delegate ()
            {
                script.gold.animation.Play("7", -1);
                script.player.clip = script.clips[4];
                script.player.Play();
                AsyncThread.AsyncEvent._instance.Create(delegate ()
                {
                    script.gold.animation.Play("8", -1);
                    script.PlayFaceAnimationContinue(anim, delegate ()
                    {
                        callback();
                        UnityEngine.MonoBehaviour.Destroy(go);
                    });
                }, script.gold.animation.GetState("7")._duration, true);
            });
    }

    /// <summary>
    /// Groups levels in blocks of five: 1–5 give 0, 6–10 give 1, 11–15 give 2 and 16–20 give 3.
    /// LevelId 12 gives 2, and anything above 20 falls back to 0.
    /// </summary>
    public static int GetTranstionType ()
    {
        int type = 0;

        if (LevelId <= 5)
        {
            type = 0;
        }
        else if (LevelId <= 10)
        {
            type = 1;
        }
        else if (LevelId <= 15)
        {
            type = 2;
        }
        else if (LevelId <= 20)
        {
            type = 3;
        }
        return type;
    }
}
