/*
 * Drives a level banner that outlives scene loads. SetStatus picks which panels show, which step
 * sprite is lit and whether the previous and next buttons respond, then restyles the five lesson
 * cards around ChineseSceneHelper.ChineseIndex. The pause, continue, previous, next and return
 * handlers freeze or restore Time.timeScale and hand control back through caller-assigned Action
 * callbacks. The spell and word panels are shown one at a time, and calls are forwarded to their
 * LevelSpell and LevelWord components, whose WaitForSeconds end callbacks stall while this banner
 * has paused time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡首页
/// </summary>
public class LevelBanner : MonoBehaviour
{
    public GameObject btnReturn;
    public GameObject btnPause;

    public GameObject statusLesson;
    public Image imgLesson;
    public Image imgWrite;
    public Image imgPractise;

    public Sprite sLessonOn;
    public Sprite sLessonOff;
    public Sprite sWriteOn;
    public Sprite sWriteOff;
    public Sprite sPractiseOn;
    public Sprite sPractiseOff;

    public GameObject lessonCard1;
    public GameObject lessonCard2;
    public GameObject lessonCard3;
    public GameObject lessonCard4;
    public GameObject lessonCard5;

    public GameObject statusGame;
    public GameObject imgGame;

    public GameObject btnPre;
    public GameObject btnNext;
    public Sprite sPreOn;
    public Sprite sPreOff;
    public Sprite sNextOn;
    public Sprite sNextOff;

    public GameObject levelSpell;
    public GameObject levelWord;
    public GameObject backPanel;

    public GameObject statusChoose;
    public Image imgChooseLesson;
    public Image imgChooseWrite;
    public Image imgChoosePractise;

    //action
    [HideInInspector]
    public System.Action ActionBack;
    [HideInInspector]
    public System.Action ActionReset;
    [HideInInspector]
    public System.Action ActionPre;
    /// <summary>
    /// ActionPre and ActionNext may stay null; ClickPre and ClickNext invoke them with ?. so a
    /// missing callback only hides the panel and resumes time.
    /// </summary>
    [HideInInspector]
    public System.Action ActionNext;

    //total teaching status 0teaching 1study 2have teaching
    private int passTeaching;
    //lesson
    private bool isFirstStudy;
    /// <summary>
    /// Filled lazily by UpdateBannerForLesson from ChineseService for the current LevelId and
    /// reused while non-empty; only its first five entries are read.
    /// </summary>
    private IList<ChineseInfo> chineseList;

    private bool haveCardCache;

    private System.Action actionCompleteShowCard;

    void Start()
    {
        // Marks the banner to survive scene loads; within this class only ClickReturn destroys it.
        DontDestroyOnLoad(this.gameObject);
        // GetInt returns 0 when the key was never saved, so a fresh install starts in teaching
        // state 0.
        passTeaching = PlayerPrefs.GetInt(UserDefaultKey.PassTeaching);
        isFirstStudy = false;
    }

    private void OnDestroy()
    {
        Debug.Log("LevelBanner OnDestroy");
    }

    public void Show(string title)
    {
    }

    ///<summary>
    ///Set banner status
    ///</summary>
    public void SetStatus(LevelBannerStatus status)
    {
        SetNormalStatus(status);
    }

    private void SetNormalStatus(LevelBannerStatus status)
    {
        btnPause.SetActive(true);
        // Statuses with no case here, such as CompleteLesson, leave panels and buttons as they
        // were and go straight on to CreateBeginCard.
        switch (status)
        {
            case LevelBannerStatus.Open:
                statusLesson.SetActive(false);
                statusGame.SetActive(false);

                btnPre.GetComponent<Image>().sprite = sPreOff;
                // Disabling the Button component, not just swapping the sprite, is what stops
                // clicks from registering.
                btnPre.GetComponent<Button>().enabled = false;
                btnNext.GetComponent<Image>().sprite = sNextOn;
                btnNext.GetComponent<Button>().enabled = true;

                // In Open CreateBeginCard changes no card, so the yellow current-card text set
                // here remains; the other cards keep whatever colour they had before.
                UpdateBannerForLesson();
                break;
            case LevelBannerStatus.Lesson:
                statusLesson.SetActive(true);
                statusGame.SetActive(false);

                imgLesson.sprite = sLessonOn;
                imgWrite.sprite = sWriteOff;
                imgPractise.sprite = sPractiseOff;

                btnPre.GetComponent<Image>().sprite = sPreOn;
                btnPre.GetComponent<Button>().enabled = true;

                // Any passTeaching value other than 0, 1 or 2 leaves the next button as the
                // previous status set it.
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

                // Runs before CreateBeginCard, which then overwrites every card's text colour, so
                // in Lesson only the word texts from this call survive.
                UpdateBannerForLesson();
                break;
            case LevelBannerStatus.Write:
                statusLesson.SetActive(true);
                statusGame.SetActive(false);

                imgLesson.sprite = sLessonOff;
                imgWrite.sprite = sWriteOn;
                imgPractise.sprite = sPractiseOff;

                // Write and Practise do not touch the previous button, so it keeps the state left
                // by the previous status.
                btnNext.GetComponent<Image>().sprite = sNextOn;
                btnNext.GetComponent<Button>().enabled = true;
                break;

            case LevelBannerStatus.Practise:
                statusLesson.SetActive(true);
                statusGame.SetActive(false);

                imgLesson.sprite = sLessonOff;
                imgWrite.sprite = sWriteOff;
                imgPractise.sprite = sPractiseOn;

                btnNext.GetComponent<Image>().sprite = sNextOn;
                btnNext.GetComponent<Button>().enabled = true;
                break;

            case LevelBannerStatus.Game:
                statusLesson.SetActive(false);
                // Game hides the lesson panel too, and CreateBeginCard has no Game case, so the
                // cards are left untouched.
                statusGame.SetActive(false);

                btnNext.GetComponent<Image>().sprite = sNextOff;
                btnNext.GetComponent<Button>().enabled = false;
                break;
        }

        CreateBeginCard(status);
    }

    //Create begin card
    private void CreateBeginCard(LevelBannerStatus status)
    {
        int chineseIndex = ChineseSceneHelper.ChineseIndex;
        // Example with ChineseIndex 3 in Lesson: cards 1 and 2 get the active style, card 3 the
        // lesson style, cards 4 and 5 the normal style; an index of 6 marks all five active and 0
        // leaves all five normal.
        switch (status)
        {
            case LevelBannerStatus.Lesson:
                for (int i = 1; i <= 5; i++)
                {
                    if (i == chineseIndex)
                    {
                        CreateLessonStatusCard(i);
                        continue;
                    }
                    if (i < chineseIndex)
                    {
                        CreateActiveCard(i);
                        continue;
                    }
                    CreateNormalStatusCard(i);
                }
                break;

            case LevelBannerStatus.Practise:
                for (int i = 1; i <= 5; i++)
                {
                    if (i == chineseIndex)
                    {
                        CreateInactiveCard(i);
                        continue;
                    }
                    if (i < chineseIndex)
                    {
                        CreateActiveCard(i);
                        continue;
                    }
                    CreateNormalStatusCard(i);
                }
                break;
            case LevelBannerStatus.CompleteLesson:
                // Only card 5 is set active; cards 1 to 4 keep the styles from the previous
                // status.
                CreateActiveCard(5);
                break;

            case LevelBannerStatus.Write:
                for (int i = 1; i <= 5; i++)
                {
                    if (i == chineseIndex)
                    {
                        CreateWriteStatusCard(i);
                        continue;
                    }
                    if (i < chineseIndex)
                    {
                        CreateActiveCard(i);
                        continue;
                    }
                    CreateNormalStatusCard(i);
                }
                break;
        }
    }

    //判断优什么面板显示在最上层，目前只有一个工具条面板显示
    public bool IsShowToolPanel()
    {
        if (backPanel.activeSelf)
        {
            return true;
        }

        return false;
    }

    public void ClickPause()
    {
        // When the scene forbids pausing the click does nothing: time keeps running and no
        // PauseVideo message is sent.
        if (LevelSceneHelper.ForbidPauseScene)
        {
            return;
        }

        // Zero time scale freezes scaled time, so the WaitForSeconds end callbacks in LevelSpell
        // and LevelWord also wait until a handler below sets it back to 1.
        Time.timeScale = 0;
        Messenger.Broadcast(MsgConst.PauseVideo);
        backPanel.SetActive(true);
    }

    public void ClickPre()
    {
        backPanel.SetActive(false);
        Time.timeScale = 1;
        ActionPre?.Invoke();
    }

    public void ClickNext()
    {
        backPanel.SetActive(false);
        Time.timeScale = 1;
        ActionNext?.Invoke();
    }

    public void ClickContinue()
    {
        Time.timeScale = 1;
        // ResetVideo is the counterpart of the PauseVideo sent by ClickPause; ClickPre and
        // ClickNext resume time without sending it.
        Messenger.Broadcast(MsgConst.ResetVideo);
        backPanel.SetActive(false);
    }

    public void ClickReturn()
    {
        Debug.Log("clieckReturn");
        // Time scale is reset before the banner goes, otherwise a return made while paused would
        // leave the game frozen.
        Time.timeScale = 1;
        // Destroy takes effect at the end of the frame, so the callback below still runs on this
        // object.
        Destroy(this.gameObject);
        if (ActionBack != null)
        {
            GameManager.Instance.HideBtnBack();
            ActionBack();
        }
    }

    //normal status
    private void CreateNormalStatusCard(int chineseIndex)
    {
        // Needs children named lessonCard1 to lessonCard5 directly under statusLesson; Find
        // returns null otherwise and the next line throws.
        var card = statusLesson.transform.Find("lessonCard" + chineseIndex);
        card.GetComponent<Image>().sprite = spriteLessonCard;
        var cardText = card.transform.Find("Text").GetComponent<Text>();
        // Channels are written on a 0 to 255 scale and divided down, e.g. 198 gives about 0.776;
        // this colour is RGB 198, 91, 7.
        Color normalColor = new Color(1f / 255 * 198, 1f / 255 * 91, 1f / 255 * 7, 1);
        cardText.color = normalColor;
    }

    private void CreateLessonStatusCard(int chineseIndex)
    {
        var card = statusLesson.transform.Find("lessonCard" + chineseIndex);
        card.GetComponent<Image>().sprite = spriteLessonCard;
        var cardText = card.transform.Find("Text").GetComponent<Text>();
        // RGB 254, 251, 0, the value UpdateBannerForLesson calls yellow; CreateWriteStatusCard
        // applies the same sprite and colour.
        Color normalColor = new Color(1f / 255 * 254, 1f / 255 * 251, 0, 1);
        cardText.color = normalColor;
    }

    private void CreateWriteStatusCard(int chineseIndex)
    {
        var card = statusLesson.transform.Find("lessonCard" + chineseIndex);
        card.GetComponent<Image>().sprite = spriteLessonCard;
        var cardText = card.transform.Find("Text").GetComponent<Text>();
        Color normalColor = new Color(1f / 255 * 254, 1f / 255 * 251, 0, 1);
        cardText.color = normalColor;
    }

    //lock match
    private void CreateInactiveCard(int chineseIndex)
    {
        var card = statusLesson.transform.Find("lessonCard" + chineseIndex);
        card.GetComponent<Image>().sprite = spriteInactiveCard;
        var cardText = card.transform.Find("Text").GetComponent<Text>();
        cardText.color = new Color(1f / 255 * 129, 1f / 255 * 129, 1f / 255 * 129, 1);
    }

    private void CreateActiveCard(int chineseIndex)
    {
        var card = statusLesson.transform.Find("lessonCard" + chineseIndex);
        card.GetComponent<Image>().sprite = spriteActiveCard;
        var cardText = card.transform.Find("Text").GetComponent<Text>();
        cardText.color = Color.black;
    }

    public Sprite spriteLessonCard;
    public Sprite spriteInactiveCard;
    public Sprite spriteActiveCard;

    private void UpdateBannerForLesson()
    {
        // The list is fetched once and then reused, even if LevelId changes while this banner
        // persists across scenes.
        if (chineseList == null || chineseList.Count == 0)
        {
            chineseList = ChineseService.GetInstance().GetChineseByLevelId(
                ChineseSceneHelper.LevelId);
        }

        int chineseIndex = ChineseSceneHelper.ChineseIndex;
        Color yellow = new Color(1f / 255 * 254, 1f / 255 * 251, 0, 1);
        Color normalColor = new Color(1f / 255 * 198, 1f / 255 * 91, 1f / 255 * 7, 1);

        Debug.Log("idnex=" + chineseIndex);
        Text textLessonCart1 = lessonCard1.transform.Find("Text").GetComponent<Text>();
        // Indexes 0 to 4 are read unconditionally, so the level needs at least five entries.
        textLessonCart1.text = chineseList[0].word;
        // Only the current card is turned yellow here; the other four keep their existing text
        // colour.
        if (chineseIndex == 1)
        {
            textLessonCart1.color = yellow;
        }

        Text textLessonCart2 = lessonCard2.transform.Find("Text").GetComponent<Text>();
        textLessonCart2.text = chineseList[1].word;
        if (chineseIndex == 2)
        {
            textLessonCart2.color = yellow;
        }

        Text textLessonCart3 = lessonCard3.transform.Find("Text").GetComponent<Text>();
        textLessonCart3.text = chineseList[2].word;
        if (chineseIndex == 3)
        {
            textLessonCart3.color = yellow;
        }

        Text textLessonCart4 = lessonCard4.transform.Find("Text").GetComponent<Text>();
        textLessonCart4.text = chineseList[3].word;
        if (chineseIndex == 4)
        {
            textLessonCart4.color = yellow;
        }

        Text textLessonCart5 = lessonCard5.transform.Find("Text").GetComponent<Text>();
        textLessonCart5.text = chineseList[4].word;
        if (chineseIndex == 5)
        {
            textLessonCart5.color = yellow;
        }
    }

    private void CompleteShowCard(bool active)
    {
        actionCompleteShowCard();
    }

    //show book
    public void ShowBook(System.Action actionComplete)
    {
        // The book is loaded from Resources, placed at world position (0, -1, 0) without a parent,
        // and reports completion through LevelBook rather than this banner.
        GameObject bookObject = Instantiate(Resources.Load<GameObject>("Prefabs/MagicBook"));
        bookObject.transform.position = new Vector3(0.0f, -1.0f, 0.0f);
        //控制书的读字素材切换并回调返回
        bookObject.GetComponent<LevelBook>().ActionComplete = actionComplete;
    }

    //show spell
    public void ShowSpell(string picName)
    {
        // levelSpell is activated before calling into it because its ShowSpell starts a coroutine,
        // which Unity cannot start on an inactive object.
        levelSpell.SetActive(true);
        levelWord.SetActive(false);
        levelSpell.GetComponent<LevelSpell>().ShowSpell(picName);
    }

    public void StopSpell()
    {
        // Only blocks further automatic and click-triggered replays in LevelSpell; it neither
        // hides the panel nor cuts audio already playing.
        levelSpell.GetComponent<LevelSpell>().StopSpell();
    }

    public void HideSpell()
    {
        // Deactivating the panel halts its coroutines, so a pending audio end callback started
        // there will not fire.
        levelSpell.SetActive(false);
    }

    //play spell path
    public void PlaySpellPath(AudioSource audioSource, string audioPath, System.Action actionPlayEnd)
    {
        levelSpell.GetComponent<LevelSpell>().PlayAudioPath(audioSource, audioPath, actionPlayEnd);
    }

    //play spell clip
    public void PlaySpellClip(AudioSource audioSource, AudioClip audioClip, System.Action actionPlayEnd = null)
    {
        levelSpell.GetComponent<LevelSpell>().PlayAudioClip(audioSource, audioClip, actionPlayEnd);
    }

    //show word
    public void ShowWord(string firstWord, string secondWord, int studyIndex)
    {
        // The two panels are exclusive; as with ShowSpell, levelWord must be active before its
        // coroutines start.
        levelSpell.SetActive(false);
        levelWord.SetActive(true);
        levelWord.GetComponent<LevelWord>().ShowWord(firstWord, secondWord, studyIndex);
    }

    //hide word
    public void HideWord()
    {
        levelWord.SetActive(false);
    }

    //StopWord
    public void StopWord()
    {
        levelWord.GetComponent<LevelWord>().StopWord();
    }

    //AnswerRightWrod
    public void AnswerRightWord()
    {
        levelWord.GetComponent<LevelWord>().AnswerRight();
    }

    public void PlayWordPath(AudioSource audioSource, string audioPath, System.Action actionPlayEnd)
    {
        levelWord.GetComponent<LevelWord>().PlayAudioPath(audioSource, audioPath, actionPlayEnd);
    }

    public void PlayWordClip(AudioSource audioSource, AudioClip audioClip, System.Action actionPlayEnd = null)
    {
        levelWord.GetComponent<LevelWord>().PlayAudioClip(audioSource, audioClip, actionPlayEnd);
    }

    /// <summary>
    /// Plays the clip through levelSpell's PlayAudio, which leaves the panel's narration as it is.
    /// </summary>
    public void PlayClip(AudioSource audioSource, AudioClip audioClip, System.Action actionPlayEnd = null)
    {
        // With levelSpell inactive no end coroutine starts, so actionPlayEnd is never called.
        levelSpell.GetComponent<LevelSpell>().PlayAudio(audioSource, audioClip, actionPlayEnd);
    }
}
