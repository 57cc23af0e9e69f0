/*
 * Drives a back button that shows and hides its own GameObject and, when clicked, either leaves at
 * once, asks for confirmation, or pauses the game under a back panel offering return and reset.
 * The show calls store the back and reset actions plus the no-prompt flag that ClickBtnBack later
 * reads. isShow tracks the visible state apart from the object's active flag.
 */
using UnityEngine;
using System;

public class GameBackBehaviour : MonoBehaviour {

    private bool isShow;
    private Action ActionBack;
    private Action ActionReset;
    private bool NoAlertMsg;

    // Use this for initialization; Awake runs on the first activation, before ShowBtnBack sets isShow.
    void Awake()
    {
        isShow = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Keeps any back and reset actions stored by an earlier call, so a later click still runs
    /// them.
    /// </summary>
    public void ShowBtnBack(bool noAlertMsg=false)
    {
        gameObject.SetActive(true);
        NoAlertMsg = noAlertMsg;
        isShow = true;
    }

    public void ShowBtnBack(Action actionBack, Action actionReset, bool noAlertMsg = false, Action<GameObject> actionCustom=null)
    {
        gameObject.SetActive(true);
        ActionBack = actionBack;
        ActionReset = actionReset;
        NoAlertMsg = noAlertMsg;
        isShow = true;
        if (actionCustom!=null) {
            actionCustom(gameObject);
        }
    }

    public void SetBtnBackCustom(Action<GameObject> actionCustom)
    {
        if (actionCustom != null)
        {
            actionCustom(gameObject);
        }
    }

    public void HideBtnBack()
    {
        gameObject.SetActive(false);
        isShow = false;
    }

    /// <summary>
    /// Leaves isShow true, so GetIsShowStatus still reports the button as shown while its object is
    /// inactive.
    /// </summary>
    public void HideBtnBackNoStatus()
    {
        gameObject.SetActive(false);
    }

    public bool GetIsShowStatus()
    {
        return isShow;
    }

    public void ClickBtnBack()
    {
        if (NoAlertMsg)
        {
            HideBtnBack();
            if (ActionBack != null)
            {
                ActionBack();
            }
        }
        else
        {
            if (ActionReset!=null)
            {
                // A timeScale of 0 freezes scaled time until a GameBackPanel button sets it back
                // to 1. The panel gets both actions so it can run them after destroying itself.
                Time.timeScale = 0;
                Messenger.Broadcast(MsgConst.PauseVideo);
                GameObject panelBack = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Level/PanelBack"));
                panelBack.gameObject.transform.parent = GameManager.Instance.transform;
                RectTransform panelBackTr = panelBack.GetComponent<RectTransform>();
                // Zero offsets stretch the panel to fill its new parent's rect.
                panelBackTr.offsetMin = new Vector2(0, 0);
                panelBackTr.offsetMax = new Vector2(0, 0);
                panelBackTr.localScale = new Vector3(1, 1, 1);
                GameBackPanel gameBackPanel = panelBack.GetComponent<GameBackPanel>();
                gameBackPanel.ActionBack = ActionBack;
                gameBackPanel.ActionReset = ActionReset;
            }
            else
            {
                GameManager.Instance.ShowConfirmBox("确定要退出吗？", () => {
                    HideBtnBack();
                    if (ActionBack != null)
                    {
                        ActionBack();
                    }
                });
            }
        }
    }
}
