/*
 * Holds the string names used as message keys, each prefixed "Main_", several in Complete/Fail
 * pairs for loading steps.
 */
using UnityEngine;

public class MsgConst  {

    /// <summary>
    /// The fields are static but neither const nor readonly, so any code can reassign them, and
    /// comparisons against them see the current value.
    /// </summary>
    public  static  string SetPortrait =  "Main_SetPortrait";


    public static string LoadAssemblyComplete = "Main_LoadAssemblyComplete";
    public static string LoadAssemblyFail = "Main_LoadAssemblyFail";

    public static string LoadAssetBundleComplete = "Main_LoadAssetBundleComplete";
    public static string LoadAssetBundleFail = "Main_LoadAssetBundleFail";

    public static string LoadSceneBundleComplete = "Main_LoadSceneBundleComplete";
    public static string LoadSceneBundleFail = "Main_LoadSceneBundleFail";

    public static string LoadDragonBonesDataComplete = "Main_LoadDragonBonesDataComplete";


    public static string LoadAllResourceComplete = "Main_LoadAllResourceComplete";

    public static string LoadSceneComplete = "Main_LoadSceneComplete";


    public static string FinishShowTransition = "Main_FinishShowTransition";


    public static string StopLevelQueue = "Main_StopLevelQueue";

    public static string ReloadDownload = "Main_ReloadDownload";

    public static string PauseVideo = "Main_PauseVideo";

    public static string ResetVideo = "Main_ResetVideo";
}
