/*
 * Static entry points for the app recommendation feature. The list buttons set appType and
 * LevelId, and later scene loads read them to choose the subject's scene helper and loading
 * transition. Calls to the native side go through the current Android activity of the Unity
 * player, so GoToApp, InitAppInstallStatus and IsRobotNeedMoreApp work only in an Android build.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AppRecommendHelper
{
    public static AppRecommendType appType;
    public static int LevelId;

    public static string BackScene;
    //首次加载场景
    public static void LoadFirstScene()
    {
        // Spell and Paradise, and any other value, fall through to the Spell scene.
        if (appType == AppRecommendType.Chinese)
        {
            ChineseSceneHelper.LoadFirstScene();
        }
        else if (appType == AppRecommendType.Math)
        {
            MathSceneHelper.LoadFirstScene("1和许多");
        }
        else if (appType == AppRecommendType.English)
        {
            EnglishSceneHelper.LoadCardScene();
        }
        else
        {
            SpellSceneHelper.LoadFirstScene();
        }
    }

    static void Complete()
    {
        // Builds a loader step that returns to the "AppRecommend" scene with resources cleared;
        // Paradise has no case, so its LoadSceneType is left as the new object holds it.
        LoadBackSceneCtrl loadBack = new LoadBackSceneCtrl();
        loadBack.ClearResources = true;
        switch (appType) { 
            case AppRecommendType.Chinese:
                loadBack.LoadSceneType = LoadingType.Transition1;//语文
                break;
            case AppRecommendType.English:
                loadBack.LoadSceneType = LoadingType.TransitionEnglish;//英语
                break;
            case AppRecommendType.Spell:
                loadBack.LoadSceneType = LoadingType.TransitionSpell;//拼读
                break;
            case AppRecommendType.Math:
                loadBack.LoadSceneType = LoadingType.TransitionMath;//数学
                break;
        }
        loadBack.BackSceneName = "AppRecommend";
        // The three LoadingCtrl calls run in this order: the current entry is removed, the return
        // step is queued, and then loading starts.
        LoadingCtrl.getInstance().RemoveScene();
        LoadingCtrl.getInstance().AddScene(loadBack);
        LoadingCtrl.getInstance().GoLoading();
    }

    public static void GoToApp(AppRecommendType appRecommendType)
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The activity's GoToScore method gets two strings: the bundle id and the app URL that
        // AppListService holds for the type.
        string[] param = { AppListService.getInstance().GetBundleId(appRecommendType), AppListService.getInstance().GetAppUrl(appRecommendType) };
        jo.Call("GoToScore", param);
    }

    public static void InitAppInstallStatus() {
        // Sends one install query per recommendation type, five in all; the answers reach the
        // receiver object rather than coming back as return values.
        InitAppInstallStatus(AppRecommendType.Chinese);
        InitAppInstallStatus(AppRecommendType.Spell);
        InitAppInstallStatus(AppRecommendType.English);
        InitAppInstallStatus(AppRecommendType.Math);
        InitAppInstallStatus(AppRecommendType.Paradise);
    }

    /// <summary>
    /// 若应用已安装，会调用GameManager.IsAppInstalled
    ///     用法：AppRecommendHelper.InitAppInstallStatus();
    /// </summary>
    public static void InitAppInstallStatus(AppRecommendType appType, string receiverName= "GameManager")
    {
        string bundleId= AppListService.getInstance().GetBundleId(appType);
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The third argument is the enum's integer value as text, which lets the receiver match an
        // answer to its type.
        string[] param = { receiverName, bundleId, ((int)appType).ToString() };
        jo.Call("IsAppInstalled", param);
    }

    public static bool IsRobotNeedMoreApp()
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Synchronous native call; the boolean comes straight from the activity's
        // isRobotNeedMoreApp.
        return jo.Call<bool>("isRobotNeedMoreApp");
    }
}
