/*
 * Runs a two-slot word exercise: one picture is shown and the other hidden behind a question mark,
 * chosen by studyIndex, until AnswerRight reveals it. On the first ShowWord ever it also places a
 * tip prefab, recorded in PlayerPrefs so it appears once, and AnswerRight removes it. Narration
 * and automatic replay work as in LevelSpell: a once-per-second tick replays the stored clip or
 * path after a quiet spell, at most twice per ShowWord, and PlayAudio's coroutine reports the end
 * through StopSoundAnim after the clip's length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LevelWord : MonoBehaviour
{
    public GameObject firstWord;
    public GameObject secondWord;
    public GameObject firstQuestion;
    public GameObject secondQuestion;

    public Image imgFirstWord;
    public Image imgSecondWord;

    private AudioSource audioSource;
    private string audioPath;
    private System.Action actionPlayEnd;
    private AudioClip audioClip;

    private bool playingAudio;

    private int waitTime, autoPlayTimes;
    private bool isStop;
    /// <summary>
    /// Counts the plays; only the latest one's end wait reports the end.
    /// </summary>
    private int playCount;

    //第几个例句
    private int studyIndex;
    private bool haveTips;

    private void Awake()
    {
        // Same sentinel as LevelSpell: no autoplay until a click or a finished playback resets
        // waitTime.
        waitTime = -10000;
        autoPlayTimes = 0;
    }


    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("InvokeMethod1", 1.0f, 1.0f);
    }

    private void InvokeMethod1()
    {
        if (isStop)
        {
            return;
        }
        //自动朗读
        if (waitTime > 2)
        {
            //重置为初始状态
            waitTime = -10000;
            // A running play cancels this autoplay; its end resets waitTime so the countdown
            // starts again.
            if (playingAudio == true)
            {
                Debug.Log("playingAudio return");
                return;
            }

            // After ShowWord resets the count, two automatic replays at most; each needs waitTime
            // to climb from 0 past 2, three to four seconds.
            if (autoPlayTimes >= 2)
            {
                Debug.Log("autoPlayTimes > 3");
                return;
            }

            autoPlayTimes++;
            //audio
            PlaySoundAnim();
        }

        waitTime++;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            waitTime = 0;
        }
    }

    //ShowWord action when first click begin
    public void ShowWord(string firstPic, string secondPic, int studyIndex)
    {
        // GetInt returns 0 for a key never saved, so the tip is built on the first call only; the
        // key is set to 1 below.
        if (PlayerPrefs.GetInt("UserDefaultKey_ShowWordTips") == 0)
        {
            GameObject tips = Instantiate(Resources.Load<GameObject>("Prefabs/LevelWordTips"));
            // Assigning parent keeps the world position, so localScale and localPosition are set
            // afterwards to place the tip in this panel's space.
            tips.transform.parent = gameObject.transform;
            tips.transform.localScale = new Vector3(100, 100, 100);
            tips.transform.SetSiblingIndex(1);
            // AnswerRight finds the tip by this exact name.
            tips.name = "LevelWordTips";
            // The x offset follows the same studyIndex test that decides which slot shows its
            // question: 45.8 for 2, otherwise -52.
            if (studyIndex == 2)
            {
                tips.transform.localPosition = new Vector3(45.8f, 2.4f, 0);
            }
            else
            {
                tips.transform.localPosition = new Vector3(-52, 2.4f, 0);
            }

            haveTips = true;

            PlayerPrefs.SetInt("UserDefaultKey_ShowWordTips", 1);
        }

        //show
        autoPlayTimes = 0;
        this.studyIndex = studyIndex;
        StartCoroutine(LoadImage(imgFirstWord, firstPic));
        StartCoroutine(LoadImage(imgSecondWord, secondPic));
        // Only 2 makes the second slot the question; any other value, including 1 or 0, hides the
        // first.
        if (studyIndex == 2)
        {
            firstWord.SetActive(true);
            firstQuestion.SetActive(false);

            secondWord.SetActive(false);
            secondQuestion.SetActive(true);
        }
        else
        {
            firstWord.SetActive(false);
            firstQuestion.SetActive(true);

            secondWord.SetActive(true);
            secondQuestion.SetActive(false);
        }

        isStop = false;
    }

    //AnswerRight
    public void AnswerRight()
    {
        isStop = true;
        if (haveTips)
        {
            // haveTips is cleared so a later answer does not search for the tip again.
            Destroy(gameObject.transform.Find("LevelWordTips").gameObject);
            haveTips = false;
        }

        // Reveals the slot that ShowWord hid: the second for studyIndex 2, otherwise the first.
        if (studyIndex == 2)
        {
            secondWord.SetActive(true);
            secondQuestion.SetActive(false);
        }
        else
        {
            firstWord.SetActive(true);
            firstQuestion.SetActive(false);
        }
    }

    //stop word
    public void StopWord()
    {
        isStop = true;
    }

    public void StopSoundAnim()
    {
        // No animator here, unlike LevelSpell; the end only clears the playing flag, restarts the
        // countdown and fires the callback once.
        playingAudio = false;

        waitTime = 0;

        System.Action action = actionPlayEnd;
        actionPlayEnd = null;
        action?.Invoke();
    }

    public void PlaySoundAnim()
    {
        playingAudio = true;
        Play();
    }

    //click spell area
    public void ClickSpell()
    {
        Debug.Log("ClickSpell isStop=" + isStop.ToString());
        if (isStop)
        {
            return;
        }

        PlaySoundAnim();
    }

    public void Play()
    {
        Debug.Log("audioPath=" + audioPath);
        int play = ++playCount;
        if (!String.IsNullOrEmpty(audioPath))
        {
            if (audioSource == null)
            {
                return;
            }

            var audioClip = ResourcesUtil.Load<AudioClip>(audioPath);
            PlayAudio(audioSource, audioClip, () =>
            {
                // A replay started meanwhile reports the end itself.
                if (play == playCount)
                {
                    StopSoundAnim();
                }
            });
        }
        else if (audioClip != null)
        {
            if (audioSource == null)
            {
                return;
            }

            PlayAudio(audioSource, audioClip, () =>
            {
                // A replay started meanwhile reports the end itself.
                if (play == playCount)
                {
                    StopSoundAnim();
                }
            });
        }
        else
        {
            // Nothing stored: the end is reported at once so callers still get their callback.
            StopSoundAnim();
        }
    }

    //play audio path
    public void PlayAudioPath(AudioSource audioSource, string audioPath, System.Action actionPlayEnd)
    {
        this.audioSource = audioSource;
        this.actionPlayEnd = actionPlayEnd;
        this.audioPath = audioPath;
        this.audioClip = null;

        PlaySoundAnim();
    }

    //play audio clip
    public void PlayAudioClip(AudioSource audioSource, AudioClip audioClip, System.Action actionPlayEnd = null)
    {
        this.audioSource = audioSource;
        this.actionPlayEnd = actionPlayEnd;
        this.audioClip = audioClip;
        this.audioPath = null;

        PlaySoundAnim();
    }

    private void PlayAudio(AudioSource audioSource, AudioClip audioClip, System.Action callback = null)
    {
        audioSource.Stop();
        audioSource.clip = audioClip;
        audioSource.Play();
        if (callback != null && gameObject.activeSelf)
        {
            StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
        }
    }

    IEnumerator AudioEffectCallback(float time, System.Action callback)
    {
        // Scaled time: a banner pause with timeScale 0 delays the end report.
        yield return new WaitForSeconds(time);
        callback();
    }

    IEnumerator LoadImage(Image image, string imgName)
    {
        // Pictures come from the level_word folder of the common path for
        // AppRecommendHelper.LevelId, loaded as a file URL.
        string itemPath = RecommendResService.getInstance().GetCommonPath(AppRecommendHelper.LevelId) + "level_word/" + imgName + ".png";
        Debug.Log("LoadImage itemPath=" + itemPath);

        Texture2D texture = null;
        using (UnityWebRequest request = UnityWebRequestTexture.GetTexture(PathHelper.AddFileProtocol(itemPath)))
        {
            yield return request.SendWebRequest();
            if (request.isNetworkError || request.isHttpError)
            {
                Debug.LogError("Error Downloading Texture2D" + request.error);
            }
            else
            {
                texture = DownloadHandlerTexture.GetContent(request);
            }
        }

        if (texture != null)
        {
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            // Unlike LevelSpell, the image is not enabled here, so it must already be enabled to
            // appear.
            image.sprite = sprite;
        }
    }
}
