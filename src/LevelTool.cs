/*
 * Drives the lesson toolbar, which persists across scene loads: three step markers (know, lesson,
 * game), a title, Pre and Next arrows and a pause panel. SetStatus takes a step and a scene number
 * and decides which marker is highlighted and which arrows accept clicks. The Click handlers are
 * wired to UI buttons. They freeze or restore Time.timeScale and hand navigation to the Action
 * fields that the owner fills in after creating the tool. ClickPause opens the pause panel, and
 * Continue, Pre and Next close it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelTool : MonoBehaviour
{
    /// <summary>
    /// Each "Cur" object is the highlighted marker for its step. After SetStatus picks Know, Lesson
    /// or Game, exactly one object in each Cur/plain pair is active.
    /// </summary>
    public GameObject imgKonwCur;
    public GameObject imgLessonCur;
    public GameObject imgGameCur;

    public GameObject imgKnow;
    public GameObject imgLesson;
    public GameObject imgGame;

    public GameObject btnPre;
    public GameObject btnNext;
    /// <summary>
    /// On and off sprites come in pairs. SetStatus always changes an arrow's sprite together with
    /// its Button.enabled, so the look matches whether clicks are accepted.
    /// </summary>
    public Sprite sLessonOn;
    public Sprite sLessonOff;
    public Sprite sGameOff;
    public Sprite sPreOn;
    public Sprite sPreOff;
    public Sprite sNextOn;
    public Sprite sNextOff;

    public Text textTitle;

    public GameObject backPanel;

    /// <summary>
    /// The callbacks and the scene count are assigned from code after the prefab is instantiated,
    /// so they are hidden from the Inspector.
    /// </summary>
    [HideInInspector]
    public Action ActionBack;
    [HideInInspector]
    public Action ActionReset;
    [HideInInspector]
    public Action ActionPre;
    [HideInInspector]
    public Action ActionNext;
    [HideInInspector]
    public int TotalScene;

    /// <summary>
    /// Read from PlayerPrefs in Start, where a missing key yields 0. It picks the Next rule for the
    /// lesson step: 0 follows isFirstStudy, 1 disables Next, 2 enables it, and any other value
    /// leaves Next as it was.
    /// </summary>
    private int passTeaching = 0;
    private bool isFirstStudy = false;
    public enum LevelToolStatus
    {
        Know,
        Lesson,
        Game,
        End
    }


    //初始化,没有使用到UI
    private void Start()
    {
        // Keeps the toolbar alive across the lesson's scene loads until something destroys it
        // explicitly.
        DontDestroyOnLoad(gameObject);
        passTeaching = PlayerPrefs.GetInt(UserDefaultKey.PassTeaching);
        isFirstStudy = false;
    }

    public void Show(string title)
    {
        textTitle.text = title;

    }

    /// <summary>
    /// Sets the step highlight, then the Pre and Next buttons. Step 1 disables Pre; a step at or
    /// past TotalScene disables Next. These early returns override the lesson-step Next rule set
    /// above; a step in between keeps it.
    /// </summary>
    public void SetStatus(LevelToolStatus status, int sceneNum)
    {
        switch (status)
        {
            case LevelToolStatus.Know:
                imgKonwCur.SetActive(true);
                imgKnow.SetActive(false);
                imgLessonCur.SetActive(false);
                imgLesson.SetActive(true);
                imgLesson.GetComponent<Image>().sprite = sLessonOff;
                imgGameCur.SetActive(false);
                imgGame.SetActive(true);
                imgGame.GetComponent<Image>().sprite = sGameOff;
                break;
            case LevelToolStatus.Lesson:
                imgKonwCur.SetActive(false);
                imgKnow.SetActive(true);
                imgLessonCur.SetActive(true);
                imgLesson.SetActive(false);
                imgGameCur.SetActive(false);
                imgGame.SetActive(true);
                imgGame.GetComponent<Image>().sprite = sGameOff;
                //判断当前内容是否是第一次学习
                switch (passTeaching)
                {
                    case 0:
                        if (isFirstStudy)
                        {
                            btnNext.GetComponent<Image>().sprite = sNextOff;
                            btnNext.GetComponent<Button>().enabled = false;
                        }
                        else
                        {
                            btnNext.GetComponent<Image>().sprite = sNextOn;
                            btnNext.GetComponent<Button>().enabled = true;
                        }
                        break;
                    case 1:
                        btnNext.GetComponent<Image>().sprite = sNextOff;
                        btnNext.GetComponent<Button>().enabled = false;
                        break;
                    case 2:
                        btnNext.GetComponent<Image>().sprite = sNextOn;
                        btnNext.GetComponent<Button>().enabled = true;
                        break;
                }
                break;
            case LevelToolStatus.Game:
                imgKonwCur.SetActive(false);
                imgKnow.SetActive(true);
                imgLessonCur.SetActive(false);
                imgLesson.SetActive(true);
                imgLesson.GetComponent<Image>().sprite = sLessonOn;
                imgGameCur.SetActive(true);
                imgGame.SetActive(false);
                break;
            case LevelToolStatus.End:
                // Found by name as direct children, so the prefab needs children called imgStatus
                // and imgTitle.
                gameObject.transform.Find("imgStatus").gameObject.SetActive(false);
                gameObject.transform.Find("imgTitle").gameObject.SetActive(false);

                break;
        }

        // With TotalScene 4: scene 1 gives Pre off and Next on, scene 4 gives Pre on and Next off,
        // and a Game step at scene 3 turns both on.
        if (status != LevelToolStatus.End)
        {
            if (sceneNum == 1)
            {
                btnPre.GetComponent<Image>().sprite = sPreOff;
                btnPre.GetComponent<Button>().enabled = false;
                btnNext.GetComponent<Image>().sprite = sNextOn;
                btnNext.GetComponent<Button>().enabled = true;
                return;
            }
            Debug.Log("SetStatus sceneNum=" + sceneNum + ",TotalScene=" + TotalScene);
            if (sceneNum >= TotalScene)
            {
                btnPre.GetComponent<Image>().sprite = sPreOn;
                btnPre.GetComponent<Button>().enabled = true;
                btnNext.GetComponent<Image>().sprite = sNextOff;
                btnNext.GetComponent<Button>().enabled = false;
                return;
            }

            btnPre.GetComponent<Image>().sprite = sPreOn;
            btnPre.GetComponent<Button>().enabled = true;
            // A middle lesson step keeps Next as the passTeaching rule above set it.
            if (status != LevelToolStatus.Lesson)
            {
                btnNext.GetComponent<Image>().sprite = sNextOn;
                btnNext.GetComponent<Button>().enabled = true;
            }
        }
        else
        {
            // End disables both arrows whatever scene number is passed.
            btnPre.GetComponent<Image>().sprite = sPreOff;
            btnPre.GetComponent<Button>().enabled = false;
            btnNext.GetComponent<Image>().sprite = sNextOff;
            btnNext.GetComponent<Button>().enabled = false;
        }
    }

    #region Show/Hide

    public bool IsShowToolPanel()
    {
        // True while the pause panel is open, that is, after ClickPause and before Continue, Pre
        // or Next closes it.
        if (backPanel.activeSelf)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void ClickPause()
    {
        // A time scale of 0 halts time-scaled motion and animation while the panel is shown. Every
        // handler below sets it back to 1.
        Time.timeScale = 0.0f;

        Messenger.Broadcast(MsgConst.PauseVideo);

        backPanel.SetActive(true);
    }

    /// <summary>
    /// 前一节
    /// </summary>
    public void ClickPre()
    {
        backPanel.SetActive(false);

        // Time is restored before the callback so the loading and transition that follow run at
        // normal speed.
        Time.timeScale = 1.0f;

        ActionPre?.Invoke();
    }

    /// <summary>
    /// 后一节
    /// </summary>
    public void ClickNext()
    {
        backPanel.SetActive(false);

        Time.timeScale = 1.0f;
        ActionNext?.Invoke();
    }

    /// <summary>
    /// 继续
    /// </summary>
    public void ClickContinue()
    {
        Time.timeScale = 1.0f;

        // Undoes the PauseVideo message sent by ClickPause once time runs again.
        Messenger.Broadcast(MsgConst.ResetVideo);

        backPanel.SetActive(false);
    }

    public void ClickReturn()
    {
        Time.timeScale = 1.0f;

        // Unity removes the object only at the end of the frame, so the lines below still run on
        // this component.
        Destroy(gameObject);
        // Without a back callback the toolbar is simply removed and nothing else happens.
        if (ActionBack != null)
        {
            GameManager.Instance.HideBtnBack();
            ActionBack();
        }
    }
    #endregion
}
