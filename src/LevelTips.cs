/*
 * Controls a tip character driven by an armature animation component. Show places it at a screen
 * edge and plays entry animation "1". A tap, PlayAudioPath or PlayAudioClip runs a speak sequence,
 * and idle animation "6" plays after a few quiet seconds. HandleLanbetro advances on completion
 * events: the end of "2" starts the audio and plays "3", a timer set to the clip length then plays
 * "4", and the end of "4" returns to "5", calls the stored callback and re-enables taps.
 * playingAudio blocks taps and idle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DragonBonesDORSAVIK;
using UnityEngine;
using UnityEngine.UI;

public class LevelTips : MonoBehaviour
{
    private UnityArmatureComponent armatureLanbetro;

    public enum PositionType { Left, Right, Bottom };
    public PositionType positionType;


    AudioSource audioSource;
    string audioPath;
    Action actionPlayEnd;
    AudioClip audioClip;

    private GameObject tipsLanbetro;

    private bool playingAudio = false;

    void Awake()
    {
        // Starting far below the threshold keeps idle from firing until entry animation "1"
        // completes and resets the counter to 0.
        this.waitTime = -10000;

        tipsLanbetro = this.gameObject.transform.Find("TipsAnim").gameObject;
        armatureLanbetro = tipsLanbetro.GetComponent<UnityArmatureComponent>();
        armatureLanbetro.AddEventListener(EventObject.COMPLETE, HandleLanbetro);



        Button button = tipsLanbetro.transform.Find("Button").GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    void Start()
    {
        InvokeRepeating("InvokeMethod1", 1, 1);
    }

    void OnDestroy()
    {
        Debug.Log("LevelTips OnDestroy");
    }

    int waitTime = 0;
    /// <summary>
    /// Called once a second from Start. After a reset to 0, the check passes on the seventh call (6
    /// &gt; 5) and plays "6" unless audio is playing. The counter then parks at -10000 until a
    /// completion handler resets it.
    /// </summary>
    private void InvokeMethod1()
    {
        if (waitTime > 5)
        {
            waitTime = -10000;
            if (playingAudio)
            {
                return;
            }
            armatureLanbetro.animation.Play("6");
        }
        waitTime++;
    }

    /// <summary>
    /// A tap replays the last audio source and clip or path but clears the callback, so only the
    /// PlayAudioPath and PlayAudioClip calls get their end notification.
    /// </summary>
    void OnClick()
    {
        if (playingAudio)
        {
            return;
        }
        playingAudio = true;
        actionPlayEnd = null;
        this.waitTime = -10000;
        armatureLanbetro.animation.Play("2");
    }

    void HandleLanbetro(string type, EventObject eventObject)
    {
        if (type == EventObject.COMPLETE)
        {
            // "1", "4" and "6" each return to "5" with play count 0 and restart the idle count,
            // while "2" starts the audio.
            if (eventObject.animationState.name == "1")
            {
                armatureLanbetro.animation.Play("5", 0);
                this.waitTime = 0;
            }
            else if (eventObject.animationState.name == "2")
            {
                this.Play();

                armatureLanbetro.animation.Play("3", 0);
            }
            else if (eventObject.animationState.name == "4")
            {
                armatureLanbetro.animation.Play("5", 0);
                if (actionPlayEnd != null)
                {
                    actionPlayEnd();
                }
                playingAudio = false;
                this.waitTime = 0;
            }
            else if (eventObject.animationState.name == "6")
            {
                armatureLanbetro.animation.Play("5", 0);
                this.waitTime = 0;
            }

        }
    }

    static float frustumHeight;
    static float frustumWidth;

    /// <summary>
    /// Left and Right place the character at camera x plus or minus half the view width with a
    /// fixed offset, at height positionY / 100. Bottom uses camera y minus half the view height and
    /// positionX / 100. With a 12.8-unit view and camera x 0, Left gives -6.4 - 0.7595 = -7.1595.
    /// "1" starts one frame later.
    /// </summary>
    public void Show(float positionX, float positionY)
    {
        playingAudio = false;

        float z = 0f;

        switch (positionType)
        {
            case PositionType.Left:
                {
                    float left = -this.GetFrustumWidth() / 2f - 0.7595f + Camera.main.gameObject.transform.position.x;
                    tipsLanbetro.transform.position = new Vector3(left, positionY / 100, z);
                    StartCoroutine(PlayBeginAnim());
                }
                break;
            case PositionType.Right:
                {
                    float right = +this.GetFrustumWidth() / 2f + .37f + Camera.main.gameObject.transform.position.x;
                    tipsLanbetro.transform.position = new Vector3(right, positionY / 100, z);
                    StartCoroutine(PlayBeginAnim());
                }
                break;
            case PositionType.Bottom:
                {
                    float bottom = -this.GetFrustumHeight() / 2f + 0.65f + Camera.main.gameObject.transform.position.y;
                    tipsLanbetro.transform.position = new Vector3(positionX / 100, bottom, z);
                    StartCoroutine(PlayBeginAnim());
                }
                break;
            default:
                break;
        }

    }

    IEnumerator PlayBeginAnim()
    {
        yield return null;

        armatureLanbetro.animation.Play("1");
    }


    IEnumerator PlayAnimSpeek()
    {
        playingAudio = true;
        yield return null;

        armatureLanbetro.animation.Play("2");
    }

    /// <summary>
    /// Sets playingAudio so that taps and idle stay blocked until Show clears it.
    /// </summary>
    public void HideLanbetro()
    {
        this.waitTime = -10000;
        armatureLanbetro.animation.Play("7");
        playingAudio = true;
    }

    /// <summary>
    /// Runs when "2" completes. A path is loaded and played first, otherwise the stored clip. With
    /// neither, "4" plays at once so the sequence still ends.
    /// </summary>
    public void Play()
    {
        if (!string.IsNullOrEmpty(audioPath))
        {
            AudioClip clip = ResourcesUtil.Load<AudioClip>(audioPath);
            this.PlayAudio(audioSource, clip, delegate ()
            {
                armatureLanbetro.animation.Play("4");
            });

        }
        else if (audioClip != null)
        {
            this.PlayAudio(audioSource, audioClip, delegate ()
            {
                armatureLanbetro.animation.Play("4");
            });
        }
        else
        {
            armatureLanbetro.animation.Play("4");
        }

    }

    public void PlayAudioPath(AudioSource audioSource, string audioPath, Action actionPlayEnd)
    {
        this.audioSource = audioSource;
        this.actionPlayEnd = actionPlayEnd;
        this.audioPath = audioPath;
        this.audioClip = null;

        StartCoroutine(PlayAnimSpeek());
    }


    public void PlayAudioClip(AudioSource audioSource, AudioClip audioClip, Action actionPlayEnd = null)
    {
        this.audioSource = audioSource;
        this.actionPlayEnd = actionPlayEnd;
        this.audioClip = audioClip;
        this.audioPath = null;

        StartCoroutine(PlayAnimSpeek());
    }

    private void PlayAudio(AudioSource audioSource, AudioClip audioClip, Action callback = null)
    {
        audioSource.Stop();
        audioSource.clip = audioClip;

        audioSource.Play();

        if (callback != null)
        {
            // The callback is timed by the clip length, so a 2.5-second clip plays "4" 2.5 seconds
            // after it starts.
            StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
        }
    }

    IEnumerator AudioEffectCallback(float time, Action callback)
    {
        yield return new WaitForSeconds(time);

        callback();
    }


    public Vector2 GetDesignSize()
    {
        return new Vector2(1559, 720);
    }

    /// <summary>
    /// Both sizes are cached in static fields and shared by every instance. A stored value of 0 or
    /// less triggers a recompute, and height is twice the main camera's orthographic size.
    /// </summary>
    public float GetFrustumHeight()
    {
        if (frustumHeight > 0)
        {
            return frustumHeight;
        }

        frustumHeight = Camera.main.GetComponent<Camera>().orthographicSize * 2;
        return frustumHeight;
    }

    public float GetFrustumWidth()
    {
        if (frustumWidth > 0)
        {
            return frustumWidth;
        }

        // Width follows the screen aspect: a height of 7.2 on a 1920x1080 screen gives 7.2 / 1080
        // * 1920 = 12.8.
        frustumWidth = this.GetFrustumHeight() / (float)Screen.height * (float)Screen.width;
        return frustumWidth;
    }

}
