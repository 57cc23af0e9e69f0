/*
 * Runs the launch screen. Before the first scene loads, it turns off Unity Analytics and
 * performance reporting. Start plays the earth armature's animation and plays the launch sound. It
 * also creates a GameManager if none exists. When the armature reports completion, MainScene is
 * loaded.
 */
using System.Collections;
using DragonBones;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine;


//-----------------------------------Launch-----------------------
/// <summary>
/// 启动画面：播放启动动画与音效，结束后进入主场景
/// </summary>
public class LaunchBehaviour : MonoBehaviour
{
    public UnityArmatureComponent armatureEarth;
    //背景音乐
    public AudioSource audioDub;

    /// <summary>
    /// BeforeSceneLoad runs this before any scene object wakes, so analytics are off before they
    /// could start.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    public static void OnRuntimeMethodLoad()
    {
        Analytics.enabled = false;
        Analytics.deviceStatsEnabled = false;
        Analytics.limitUserTracking = true;
        PerformanceReporting.enabled = false;
        Analytics.initializeOnStartup = false;
    }


    /// <summary>
    /// 启动时播放启动动画，并创建GameManager
    /// </summary>
    void Start()
    {
        armatureEarth.AddEventListener(EventObject.COMPLETE, earthEventHandler);

        armatureEarth.animation.Play("1", -1);

        // The instance is renamed to "GameManager" so this Find sees it on later launches and does
        // not create a duplicate.
        if (GameObject.Find("GameManager") == null)
        {
            GameObject _GameManager = Instantiate(Resources.Load<GameObject>("Prefabs/GameManager"));
            _GameManager.name = "GameManager";
        }

        //播放启动画面声音
        PlayAudio(audioDub, "Launch/launch_dub");
    }

    void Update()
    {

    }

    //启动动画结束
    void earthEventHandler(string type, EventObject eventObject)
    {
        // Any COMPLETE event from the armature loads MainScene.
        SceneManager.LoadScene("MainScene");
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="audioSource">音源</param>
    /// <param name="audioPath">音频资源路径</param>
    /// <param name="callback">回调</param>
    public void PlayAudio(AudioSource audioSource, string audioPath, System.Action callback = null)
    {
        audioSource.Stop();
        // The path is relative to Resources/Audios; "Launch/launch_dub" loads
        // "Audios/Launch/launch_dub". A callback, if given, runs after the clip's length.
        audioSource.clip = Resources.Load<AudioClip>("Audios/" + audioPath);
        audioSource.Play();

        if (callback != null)
            StartCoroutine(AudioEffectCallback(audioSource.clip.length, callback));
    }

    IEnumerator AudioEffectCallback(float time, System.Action callback)
    {
        yield return new WaitForSeconds(time);
        callback();
    }
}
