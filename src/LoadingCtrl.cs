using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every scene change goes through here. Callers queue controllers with AddScene and start the
/// first with GoLoading; the head of the queue is the current scene, and the next GoLoading drops
/// it and loads the one queued after it. RemoveScene empties the queue.
/// </summary>
public class LoadingCtrl
{
    private static LoadingCtrl instance;
    private readonly List<BaseLoadCtrl> sceneList = new List<BaseLoadCtrl>();
    private BaseLoadCtrl current;
    private bool isLoading;

    public static LoadingCtrl getInstance()
    {
        if (instance == null)
        {
            instance = new LoadingCtrl();
        }
        return instance;
    }

    /// <summary>
    /// From GoLoading until the transition starts to hide over the new scene.
    /// </summary>
    public bool IsLoading
    {
        get { return isLoading; }
    }

    public void AddScene(BaseLoadCtrl loadCtrl)
    {
        sceneList.Add(loadCtrl);
    }

    public void RemoveScene()
    {
        sceneList.Clear();
    }

    public BaseLoadCtrl GetCurrent()
    {
        return current;
    }

    /// <summary>
    /// Drops the current scene and loads the next queued one; ignored while a load runs.
    /// </summary>
    public void GoLoading()
    {
        if (isLoading)
        {
            return;
        }
        if (current != null)
        {
            sceneList.Remove(current);
        }
        if (sceneList.Count == 0)
        {
            current = null;
            return;
        }
        current = sceneList[0];
        isLoading = true;
        Messenger.AddListener(MsgConst.FinishShowTransition, OnFinishShowTransition);
        GameManager.Instance.ShowTransition(current.AutoTranstion, current.LoadSceneType);
    }

    private void OnFinishShowTransition()
    {
        Messenger.RemoveListener(MsgConst.FinishShowTransition, OnFinishShowTransition);
        BaseLoadCtrl loadCtrl = current;
        if (!loadCtrl.AutoTranstion)
        {
            Messenger.AddListener(MsgConst.LoadSceneComplete, OnLoadSceneComplete);
        }
        GameManager.Instance.StartCoroutine(loadCtrl.LoadScene((isOk) =>
        {
            if (!isOk)
            {
                if (!loadCtrl.AutoTranstion)
                {
                    Messenger.RemoveListener(MsgConst.LoadSceneComplete, OnLoadSceneComplete);
                }
                FinishLoading();
                // The child is left on TransitionScene; the message's button goes back to where
                // the level was opened.
                GameManager.Instance.ShowMsg("关卡加载失败", loadCtrl.ActionBack);
                return;
            }
            if (!loadCtrl.NoAddBackButton && loadCtrl.ActionBack != null)
            {
                GameManager.Instance.ShowBtnBack(loadCtrl.ActionBack, loadCtrl.ActionReset);
            }
            if (loadCtrl.AutoTranstion)
            {
                FinishLoading();
            }
        }));
    }

    private void OnLoadSceneComplete()
    {
        Messenger.RemoveListener(MsgConst.LoadSceneComplete, OnLoadSceneComplete);
        FinishLoading();
    }

    private void FinishLoading()
    {
        isLoading = false;
        GameManager.Instance.HideTransition();
    }

    /// <summary>
    /// Unloads a level's hot-patch assembly, scene bundles and resource bundle.
    /// </summary>
    public static void ClearLevelResources()
    {
        AppDomainBll.DestoryInstance();
        SceneBundleManager.DestoryInstance();
        AssetBundleManager.DestoryInstance();
        Resources.UnloadUnusedAssets();
    }
}
