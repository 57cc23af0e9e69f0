using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads a downloaded level scene: its scene bundles, its resource bundle and its hot-patch
/// assembly, then the scene itself.
/// </summary>
public class LoadHotPatchCtrl : BaseLoadCtrl
{
    public string ModuleName;
    public int LevelId;
    public string ScenePath;
    public IList<string> ScenePathList;
    public string AssetPath;
    /// <summary>
    /// Null when the scene needs no assembly of its own.
    /// </summary>
    public string AssemblyPath;
    public string SceneName;
    /// <summary>
    /// Unload the assembly and bundles of the scenes before this one.
    /// </summary>
    public bool clearMainResources;

    public override IEnumerator LoadScene(Action<bool> callback)
    {
        if (clearMainResources)
        {
            LoadingCtrl.ClearLevelResources();
        }
        IList<string> scenePaths = ScenePathList != null ? ScenePathList : new List<string>();
        if (ScenePathList == null && ScenePath != null)
        {
            scenePaths.Add(ScenePath);
        }
        foreach (string scenePath in scenePaths)
        {
            if (!SceneBundleManager.getInstance().LoadSceneBundle(scenePath))
            {
                Fail(MsgConst.LoadSceneBundleFail, scenePath, callback);
                yield break;
            }
        }
        Messenger.Broadcast(MsgConst.LoadSceneBundleComplete);

        if (!AssetBundleManager.getInstance().LoadAssetBundle(AssetPath))
        {
            Fail(MsgConst.LoadAssetBundleFail, AssetPath, callback);
            yield break;
        }
        Messenger.Broadcast(MsgConst.LoadAssetBundleComplete);

        if (AssemblyPath != null && !AppDomainBll.getInstance().IsReady)
        {
            if (!AppDomainBll.getInstance().LoadAssembly(AssemblyPath))
            {
                Fail(MsgConst.LoadAssemblyFail, AssemblyPath, callback);
                yield break;
            }
            Messenger.Broadcast(MsgConst.LoadAssemblyComplete);
        }

        yield return LoadTarget(SceneName, callback);
        LoadSceneComplete();
    }

    private void Fail(string message, string path, Action<bool> callback)
    {
        Debug.LogError("LoadHotPatchCtrl " + message + " " + path);
        Messenger.Broadcast(message);
        callback(false);
    }

    /// <summary>
    /// 场景加载完成
    /// </summary>
    protected virtual void LoadSceneComplete()
    {
        Messenger.Broadcast(MsgConst.LoadSceneComplete);
    }
}
