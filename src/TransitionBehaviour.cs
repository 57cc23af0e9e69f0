using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of the Transition* covers that GameManager.ShowTransition puts over a scene change. The
/// cover plays its show animation, then FinishShowTransition lets LoadingCtrl load the target;
/// HideTransition plays the hide animation and FinishHideTransition removes the cover.
/// </summary>
public class TransitionBehaviour : MonoBehaviour
{
    /// <summary>
    /// True while the show animation runs.
    /// </summary>
    public bool IsShow;
    /// <summary>
    /// The subclass's current animation step; each step's handler runs once.
    /// </summary>
    public int animStep;
    public AudioSource audioDub;

    void Start()
    {
        IsShow = true;
        animStep = 0;
        TransitionInit();
    }

    void Update()
    {
        UpdateTransition();
    }

    protected virtual void TransitionInit()
    {
    }

    protected virtual void UpdateTransition()
    {
    }

    /// <summary>
    /// The screen is covered: LoadingCtrl may load the target scene.
    /// </summary>
    public void FinishShowTransition()
    {
        IsShow = false;
        Messenger.Broadcast(MsgConst.FinishShowTransition);
    }

    /// <summary>
    /// For covers that end their show animation without switching scenes themselves.
    /// </summary>
    protected void ShowComplete()
    {
        SceneManager.LoadScene("TransitionScene");
        FinishShowTransition();
    }

    public virtual void HideTransition()
    {
        IsShow = false;
    }

    public void FinishHideTransition()
    {
        Destroy(gameObject);
    }
}
