using System;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// One scene change queued in LoadingCtrl: the transition it shows, what the back button does in
/// the target scene, and how the target is loaded.
/// </summary>
public abstract class BaseLoadCtrl
{
    /// <summary>
    /// 返回按钮的回调
    /// </summary>
    public Action ActionBack;
    /// <summary>
    /// 重置按钮的回调
    /// </summary>
    public Action ActionReset;
    /// <summary>
    /// True when the target scene brings its own back button; otherwise GameManager's back button
    /// runs ActionBack, when there is one, and offers ActionReset.
    /// </summary>
    public bool NoAddBackButton;
    /// <summary>
    /// 转场动画类型
    /// </summary>
    public LoadingType LoadSceneType;
    /// <summary>
    /// True: the transition hides as soon as the scene is loaded. False: it waits for the scene to
    /// broadcast MsgConst.LoadSceneComplete.
    /// </summary>
    public bool AutoTranstion = true;

    /// <summary>
    /// Runs while the transition covers the screen; true when the target scene was loaded.
    /// </summary>
    public abstract IEnumerator LoadScene(Action<bool> callback);

    /// <summary>
    /// Loads the scene, which happens at the end of the frame, and reports it loaded on the next.
    /// </summary>
    protected IEnumerator LoadTarget(string sceneName, Action<bool> callback)
    {
        SceneManager.LoadScene(sceneName);
        yield return null;
        callback(true);
    }
}
