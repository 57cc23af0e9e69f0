/*
 * Plays the current loader step's video list one clip after another through an AVPro MediaPlayer.
 * At the end it either returns to the loader or, after a subject's end video, offers a download
 * button for the recommended app. PlayNextVideo and PlayVideo step through the list with
 * videoIndex, and the player's first-frame and finish events feed back into them. Taps outside any
 * UI toggle a full-screen mode that hides the controls; the controls also hide themselves five
 * seconds after a clip starts. AppRecommendHelper.appType decides which clip counts as the end
 * video and which controls show.
 */
using RenderHeads.Media.AVProVideo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Video;
using UnityEngine.UI;

public class RecommendVideo : MonoBehaviour
{
    public MediaPlayer videoPlayer;
    public GameObject btnPlay;
    public GameObject btnSkin;
    public GameObject btnDownload;
    public AudioSource audioEffect;
    private int videoIndex;//视频索引
    private bool isPlaying;
    /// <summary>
    /// videoList holds the playable paths and videoNameList the matching names at the same index,
    /// both taken from the loader step.
    /// </summary>
    private IList<string> videoList;
    private IList<string> videoNameList;
    private int levelId;
    private bool inBundle = false;
    private AssetBundle assetBundle;
    private Sprite spritePlay;
    private Sprite spritePause;
    private EventSystem eventSystem;
    bool haveVideoFile;
    bool isEndVideo;//片尾
    private bool fullScreen;
    GraphicRaycaster graphicRaycaster;
    GraphicRaycaster gameManagerRaycaster;
    /// <summary>
    /// Becomes false once an end video is reached and is set true again only in Start; while it is
    /// false the controls cannot be hidden.
    /// </summary>
    bool canSetFullScreen=true;

    void Start()
    {
        videoIndex = 0;
        canSetFullScreen = true;
        if (AppRecommendHelper.appType == AppRecommendType.Chinese)
        {
            ChineseSceneHelper.AddLevelBanner();
        }
        else if (AppRecommendHelper.appType == AppRecommendType.Math)
        {
            MathSceneHelper.ShowLevelTool();
        }
        CheckButtonSkin();
        eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        graphicRaycaster = gameObject.GetComponent<GraphicRaycaster>();
        gameManagerRaycaster = GameManager.Instance.gameObject.GetComponent<GraphicRaycaster>();
        spritePlay = Resources.Load<Sprite>("Sprites/RecommendVideo/video_play");
        spritePause = Resources.Load<Sprite>("Sprites/RecommendVideo/video_pause");
        videoPlayer.Events.AddListener(VideoEvent);
        // The video list comes only from a LoadVideoSceneCtrl; any other loader step leaves it
        // null.
        BaseLoadCtrl currentCtrl = LoadingCtrl.getInstance().GetCurrent();
        if (currentCtrl != null)
        {
            LoadVideoSceneCtrl loadVideoScene = currentCtrl as LoadVideoSceneCtrl;
            if (loadVideoScene != null)
            {
                this.videoList = loadVideoScene.VideoList;
                this.videoNameList = loadVideoScene.VideoNameList;
                this.levelId = loadVideoScene.LevelId;
                this.inBundle = loadVideoScene.inBundle;
            }

        }
        // With no videos, the scene passes straight on to the loader before the pause and reset
        // listeners are registered.
        if (this.videoList == null
            || this.videoList.Count == 0)
        {
            ChangeScene();
            return;
        }
        PlayNextVideo();
        Messenger.AddListener(MsgConst.PauseVideo, PauseVideo);
        Messenger.AddListener(MsgConst.ResetVideo, ResetVideo);
    }

    private void Update()
    {
        // A press that hits no UI graphic toggles full screen; presses on buttons are left to the
        // buttons.
        if (Input.GetMouseButtonDown(0))
        {
            if (!CheckGuiRaycastObjects())
            {
                CheckFullScreen();
            }
        }
    }

    void PauseVideo() {
        if (videoPlayer != null) {
            Debug.Log("PauseVideo");
            videoPlayer.Control.Pause();
        }
    }
    void ResetVideo()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Control.Play();
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(MsgConst.PauseVideo, PauseVideo);
        Messenger.RemoveListener(MsgConst.ResetVideo, ResetVideo);
    }

    /// <summary>
    /// 播放下一个视频
    /// </summary>
    private void PlayNextVideo()
    {
        // Reached once every entry has been started; with three videos, this happens when
        // videoIndex is 3. isEndVideo then tells whether the last entry tried was the subject's
        // end video.
        if (videoList.Count <= videoIndex)
        {
            if (isEndVideo)
            {
                // With a missing end video no first frame has told the loader that the scene is in.
                Messenger.Broadcast(MsgConst.LoadSceneComplete);
                PauseVideo();
                //显示下载按钮
                btnDownload.SetActive(true);
                AudioHelper.PlayAudio(audioEffect, "levelover_download");
                iTweenUtil.ScaleTo(btnDownload, gameObject, Vector3.one, 0.5f, 0f, "", iTween.EaseType.linear, iTween.LoopType.none);
                return;
            }
            else
            {
                ChangeScene();
                return;
            }
        }

        // videoNameList is indexed like videoList, so it must be at least as long.
        string videoPath = videoNameList[videoIndex];
        if (AppRecommendHelper.appType == AppRecommendType.Chinese)
        {
            // For Chinese, a name starting with "lesson" switches the level banner to its lesson
            // state.
            if (videoPath.StartsWith("lesson"))
            {
                ChineseSceneHelper.SetLevelBannerStatus(LevelBannerStatus.Lesson);
            }
        }
        bool haveNextVideo = true;
        // For example, with three videos and index 2, 3 <= 3 holds, so the last clip plays with
        // haveNextVideo false.
        if (videoList.Count <= videoIndex + 1)
        {
            haveNextVideo = false;
        }
        // The index is advanced before PlayVideo, so a missing file there goes on to the next entry.
        videoIndex = videoIndex + 1;
        PlayVideo(haveNextVideo);
        isPlaying = true;
    }

    /// <summary>
    /// 播放视频
    /// </summary>
    /// <param name="haveNextVideo"></param>
    private void PlayVideo(bool haveNextVideo)
    {
        // videoIndex was already advanced, so the current entry is at videoIndex - 1.
        string videoPath = videoList[videoIndex - 1];
        videoPlayer.m_VideoPath = videoPath;

        // The end video is found by a path fragment for each subject; Paradise has no case, so it
        // never has an end video.
        isEndVideo = false;
        switch (AppRecommendHelper.appType) { 
            case AppRecommendType.Math:
            case AppRecommendType.Chinese:
                if (videoPath.Contains("end.mp4"))
                {
                    isEndVideo = true;
                }
                break;
            case AppRecommendType.English:
                if (videoPath.Contains("scene_4.mp4"))
                {
                    isEndVideo = true;
                }
                break;
            case AppRecommendType.Spell:
                if (videoPath.Contains("trailer.mp4"))
                {
                    isEndVideo = true;
                }
                break;
        }
        // Called after isEndVideo is set, so an end video hides the controls and shows the back
        // button at once.
        CheckButtonSkin();
        // Existence is checked on videoPath, and the player then opens that same path relative to
        // the persistent data folder.
        if (File.Exists(videoPath))
        {
            haveVideoFile = true;
            videoPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.RelativeToPeristentDataFolder, videoPlayer.m_VideoPath, videoPlayer.m_AutoStart);
        }
        else
        {
            // A missing file skips to the next entry.
            PlayNextVideo();
            return;
        }
        videoPlayer.Control.Play();
    }

    //播放结束
    private void VideoPlayer_LoopPointReached(UnityEngine.Video.VideoPlayer source)
    {
        FinishPlay();
    }

    private void VideoPlayer_PrepareCompleted(UnityEngine.Video.VideoPlayer source)
    {
        GameManager.Instance.HideLoading();
        PlayFirstFrameCallback();
    }

    //播放事件
    private void VideoEvent(MediaPlayer player, MediaPlayerEvent.EventType eventType, ErrorCode errorCode)
    {
        switch (eventType)
        {
            case MediaPlayerEvent.EventType.FirstFrameReady:
                GameManager.Instance.HideLoading();
                PlayFirstFrameCallback();
                break;
            case MediaPlayerEvent.EventType.FinishedPlaying:
                Debug.Log("播放完成");
                FinishPlay();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 每结束一个视频，都会触发这里
    /// </summary>
    public void FinishPlay()
    {
        PlayNextVideo();
    }

    /// <summary>
    /// 跳过当前视频
    /// </summary>
    public void ClickSkin()
    {
        // The skipped clip is paused before the next one opens; at the end of the list it stays
        // paused.
        videoPlayer.Control.Pause();
        PlayNextVideo();
    }

    /// <summary>
    /// 播放或暂停
    /// </summary>
    public void ClickPlay()
    {
        if (videoPlayer.Control.IsPlaying())
        {
            videoPlayer.Control.Pause();
            btnPlay.GetComponent<UnityEngine.UI.Image>().sprite = spritePlay;
        }
        else
        {
            videoPlayer.Control.Play();
            btnPlay.GetComponent<UnityEngine.UI.Image>().sprite = spritePause;
        }
    }

    public void PlayFirstFrameCallback()
    {
        UnityEngine.Debug.Log("PlayFirstFrameCallback");
        // Sent on every clip's first frame; the controls are then set to hide five seconds later.
        Messenger.Broadcast(MsgConst.LoadSceneComplete);
        Invoke("SetFullScreenInvoke", 5);
    }

    void ChangeScene()
    {
        // With no video played the loader still waits for this scene's load to complete.
        Messenger.Broadcast(MsgConst.LoadSceneComplete);
        LoadingCtrl.getInstance().GoLoading();
    }

    //五秒之后隐藏按钮
    void SetFullScreenInvoke() {
        fullScreen = true;
        SetFullScreen();
    }

    void CheckFullScreen()
    {
        fullScreen = !fullScreen;
        SetFullScreen();
    }

    void SetFullScreen()
    {
        if (fullScreen)
        {
            // After an end video, hiding is refused, so the back button stays visible.
            if (!canSetFullScreen) {
                return;
            }
            CancelInvoke("SetFullScreenInvoke");
            btnPlay.SetActive(false);
            btnSkin.SetActive(false);
            GameManager.Instance.HideBtnBack();
        }
        else
        {
            if (canSetFullScreen) {
                // Showing the controls re-arms the five second auto-hide unless an end video has
                // been reached.
                Invoke("SetFullScreenInvoke", 5);
            }
            btnPlay.SetActive(true);
            btnSkin.SetActive(true);
            GameManager.Instance.ShowBtnBack();
            // For Chinese and Math this hides play, skip and back again. In Math, for example, a
            // tap shows the buttons and this call hides them at once.
            CheckButtonSkin();
        }
    }

    private void CheckButtonSkin() {
        if (AppRecommendHelper.appType == AppRecommendType.Chinese || AppRecommendHelper.appType == AppRecommendType.Math)
        {
            btnSkin.SetActive(false);
            btnPlay.SetActive(false);
            GameManager.Instance.HideBtnBack();
        }
        else {
            btnSkin.SetActive(true);
            btnPlay.SetActive(true);
        }
        // At an end video, full screen is disabled for the rest of the scene, subject overlays are
        // hidden, and the back button is shown with the current loader step's ActionBack;
        // GetCurrent must not be null here.
        if (isEndVideo)
        {
            canSetFullScreen = false;
            if (AppRecommendHelper.appType == AppRecommendType.Math)
            {
                MathSceneHelper.HideLevelTool();
            }
            if (AppRecommendHelper.appType == AppRecommendType.Chinese)
            {
                ChineseSceneHelper.HideLevelBanner();
            }
            btnSkin.SetActive(false);
            btnPlay.SetActive(false);
            Action actionBack = LoadingCtrl.getInstance().GetCurrent().ActionBack;
            
            GameManager.Instance.ShowBtnBack(actionBack,null,true);
        }
    }

    private bool CheckGuiRaycastObjects()
    {
        PointerEventData eventData = new PointerEventData(eventSystem);
        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;

        List<RaycastResult> list = new List<RaycastResult>();
        // Hits on this object's canvas are checked first; the GameManager canvas is tried only
        // when that list is still empty, so the same list can be reused.
        graphicRaycaster.Raycast(eventData, list);

        bool haveObject = false;
        if (list.Count > 0)
        {
            haveObject = true;
        }
        else {
            gameManagerRaycaster.Raycast(eventData, list);
            if (list.Count > 0)
            {
                haveObject = true;
            }
        }
        return haveObject;
    }

    public void ClickDownload() {
        Debug.Log("ClickDownload");
        btnDownload.SetActive(false);
        // Forces the controls visible; once an end video has set canSetFullScreen false, no
        // auto-hide is queued, and any pending one is cancelled below.
        fullScreen = false;
        SetFullScreen();
        CancelInvoke("SetFullScreenInvoke");
        // Opens the store through the Android activity's GoToScore with the current type's bundle
        // id and URL.
        AppRecommendHelper.GoToApp(AppRecommendHelper.appType);
    }
}
