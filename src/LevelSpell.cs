/*
 * Shows a spelling picture and plays its narration, replaying it automatically when input goes
 * quiet. A once-per-second tick counts up from the last click or finished playback and, past the
 * threshold, plays again, up to twice per ShowSpell; ClickSpell replays at once. PlayAudioPath or
 * PlayAudioClip store the source, sound and end callback, and Play hands them to PlayAudio, whose
 * coroutine waits the clip's length before StopSoundAnim reports the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LevelSpell : MonoBehaviour
{
    public Image imgSpell;
    public Animator animatorSound;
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

    private void Awake()
    {
        // -10000 keeps the countdown far from the threshold, so nothing autoplays until a click or
        // a finished playback sets waitTime to 0.
        waitTime = -10000;
        autoPlayTimes = 0;
    }

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("InvokeMethod1", 1.0f, 1.0f);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            waitTime = 0;
        }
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
            // waitTime is already reset, so a play in progress cancels this autoplay until its end
            // sets waitTime to 0 again.
            if (playingAudio == true)
            {
                Debug.Log("playingAudio return");
                return;
            }

            // At most two automatic replays per ShowSpell, which resets autoPlayTimes.
            if (autoPlayTimes >= 2)
            {
                Debug.Log("autoPlayTimes > 3");
                return;
            }

            autoPlayTimes++;
            //audio
            PlaySoundAnim();
        }

        // From 0 the ticks raise waitTime to 1, 2 and 3 and the fourth tick plays, about three to
        // four seconds later; the early returns skip this increment.
        waitTime++;
    }

    public void ShowSpell(string picName)
    {
        autoPlayTimes = 0;
        StartCoroutine(LoadImage(imgSpell, picName));
        isStop = false;
    }

    public void StopSpell()
    {
        isStop = true;
    }

    public void StopSoundAnim()
    {
        playingAudio = false;
        animatorSound.Play("1");
        waitTime = 0;
        // The callback is cleared before it runs, so it fires once, and a callback that starts a
        // new play can store its own without it being wiped.
        System.Action action = actionPlayEnd;
        actionPlayEnd = null;
        action?.Invoke();
    }

    public void PlaySoundAnim()
    {
        playingAudio = true;
        animatorSound.Play("2");
        Play();
    }

    //click spell area
    public void ClickSpell()
    {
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
        // A stored path wins over a stored clip; PlayAudioPath and PlayAudioClip each clear the
        // other, so normally only one is set.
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
            // With nothing to play the end is reported at once, so the callback still fires.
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

    public void PlayAudio(AudioSource audioSource, AudioClip audioClip, System.Action callback = null)
    {
        audioSource.Stop();
        audioSource.clip = audioClip;
        audioSource.Play();
        // On an inactive object no coroutine can start, so the callback is skipped and never
        // called.
        if (callback != null && gameObject.activeSelf)
        {
            StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
        }
    }

    IEnumerator AudioEffectCallback(float time, System.Action callback)
    {
        // WaitForSeconds uses scaled time, so while LevelBanner's pause holds timeScale at 0 the
        // end is not reported.
        yield return new WaitForSeconds(time);
        callback();
    }

    IEnumerator LoadImage(Image image, string imgName)
    {
        string itemPath = RecommendResService.getInstance().GetCommonPath(AppRecommendHelper.LevelId) + "level_spell/" + imgName + ".png";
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
            // Pivot (0, 0) is the bottom-left corner; a failed download leaves the old sprite.
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            image.sprite = sprite;
            image.enabled = true;
        }
    }
}
