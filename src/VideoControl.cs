/*
 * Controls an AVPro MediaPlayer with one toggle button, taken from this object's second and third
 * children. The player is paused as soon as its time passes zero, so the video waits on its
 * opening frames for a tap. After that the button toggles between play and pause, and after the
 * finished event it calls Play again.
 */
using UnityEngine;
using RenderHeads.Media.AVProVideo;
using UnityEngine.UI;

public class VideoControl : MonoBehaviour
{

    public MediaPlayer mediaPlayer;
    public Button button;
    private  bool first = true;
    public bool IsFinish = false;
    // Use this for initialization
    void Awake()
    {
        mediaPlayer = transform.GetChild(1).GetComponent<MediaPlayer>();
        button = transform.GetChild(2).GetComponent<Button>();
    }

    void Start()
    {
        mediaPlayer.Events.AddListener(VideoEvent);
        button.onClick.AddListener(()=>{

            if(IsFinish){
                mediaPlayer.Control.Play();
                IsFinish = false;
                return;
            }
            if(mediaPlayer.Control.IsPlaying()){
                mediaPlayer.Control.Pause();
            }else{
                mediaPlayer.Control.Play();
            }
            
        });
    }

    private void VideoEvent(MediaPlayer player, MediaPlayerEvent.EventType eventType, ErrorCode errorCode)
    {
       switch (eventType)
        {
            case MediaPlayerEvent.EventType.FirstFrameReady:
                Debug.Log("第一帧开始");
                break;
            case MediaPlayerEvent.EventType.FinishedPlaying:
                Debug.Log("播放完成");
                // IsFinish makes the next button press call Play instead of toggling.
                IsFinish = true;
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // first ensures this pause happens only once.
        if (first)
        {
            if (mediaPlayer.Control.GetCurrentTimeMs() > 0)
            {
                mediaPlayer.Control.Pause();
                first = false;
            }
        }
    }
}
