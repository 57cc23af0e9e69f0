// Stand-in for AVProVideo's player events (RenderHeads.Media.AVProVideo), written for this
// project: MediaPlayerEvent, the listener list that MediaPlayer raises with (player, event type,
// error code), its EventType, the ErrorCode that comes with it and IMediaControl, the playback
// controls reached through MediaPlayer.Control.
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    public enum ErrorCode
    {
        None = 0,
        LoadFailed = 100
    }

    public class MediaPlayerEvent : UnityEventBase
    {
        public enum EventType
        {
            MetaDataReady,
            ReadyToPlay,
            Started,
            FirstFrameReady,
            FinishedPlaying,
            Closing,
            Error
        }

        public void AddListener(UnityAction<MediaPlayer, EventType, ErrorCode> call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction<MediaPlayer, EventType, ErrorCode> call)
        {
            Remove(call);
        }

        /// <summary>Calls the listeners in the order they were added.</summary>
        public void Invoke(MediaPlayer player, EventType type, ErrorCode code)
        {
            foreach (UnityAction<MediaPlayer, EventType, ErrorCode> call in listeners.ToArray())
                call(player, type, code);
        }
    }

    public interface IMediaControl
    {
        void Play();

        void Pause();

        bool IsPlaying();

        float GetCurrentTimeMs();
    }
}
