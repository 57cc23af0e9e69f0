// Stand-in for the AVProVideo MediaPlayer component (RenderHeads.Media.AVProVideo), written for
// this project: nothing is decoded or shown. Opening a file that exists readies a video of a fixed
// simulated length that plays in Time.time, advanced in Update; a missing file fails to load. The
// player's events (ready, first frame, started, finished, error) reach the listeners of Events from
// Update, on the loop thread.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
    public class MediaPlayer : MonoBehaviour
    {
        public enum FileLocation
        {
            AbsolutePathOrURL,
            RelativeToProjectFolder,
            RelativeToStreamingAssetsFolder,
            RelativeToDataFolder,
            RelativeToPeristentDataFolder
        }

        /// <summary>The simulated length of every video, in seconds of Time.time.</summary>
        const float VideoDurationSeconds = 3f;

        public FileLocation m_VideoLocation = FileLocation.RelativeToStreamingAssetsFolder;
        public string m_VideoPath;
        public bool m_AutoOpen = true;
        public bool m_AutoStart = true;
        public bool m_Loop;

        MediaPlayerEvent events;
        PlaybackControl control;
        readonly Queue<KeyValuePair<int, MediaPlayerEvent.EventType>> pending = new Queue<KeyValuePair<int, MediaPlayerEvent.EventType>>();
        int openCount;
        bool openedByCall;
        bool loaded;
        bool ready;
        bool startedRaised;

        /// <summary>The listeners of the player's events.</summary>
        public MediaPlayerEvent Events
        {
            get
            {
                if (events == null)
                    events = new MediaPlayerEvent();
                return events;
            }
        }

        /// <summary>Playback of the opened video.</summary>
        public IMediaControl Control
        {
            get { return Playback; }
        }

        PlaybackControl Playback
        {
            get
            {
                if (control == null)
                    control = new PlaybackControl(this);
                return control;
            }
        }

        /// <summary>
        /// Opens the file at path, resolved against location. The outcome arrives as events from
        /// the next Update: MetaDataReady, ReadyToPlay and FirstFrameReady (then Started once it
        /// plays) when the file exists, otherwise Error with LoadFailed. True when the file exists.
        /// </summary>
        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
        {
            m_VideoLocation = location;
            m_VideoPath = path;
            m_AutoStart = autoPlay;
            openedByCall = true;
            return Open();
        }

        void Start()
        {
            if (m_AutoOpen && !openedByCall && !string.IsNullOrEmpty(m_VideoPath))
                Open();
        }

        void Update()
        {
            while (pending.Count > 0)
            {
                KeyValuePair<int, MediaPlayerEvent.EventType> next = pending.Dequeue();
                // Events of a video that has since been replaced by another open are dropped.
                if (next.Key != openCount)
                    continue;
                if (next.Value == MediaPlayerEvent.EventType.FirstFrameReady)
                    ready = true;
                Raise(next.Value, next.Value == MediaPlayerEvent.EventType.Error ? ErrorCode.LoadFailed : ErrorCode.None);
            }
            if (!ready || !Playback.playing)
                return;
            int openAtStart = openCount;
            if (!startedRaised)
            {
                startedRaised = true;
                Raise(MediaPlayerEvent.EventType.Started, ErrorCode.None);
                if (openAtStart != openCount || !Playback.playing)
                    return;
            }
            Playback.position += Time.deltaTime;
            if (Playback.position < VideoDurationSeconds)
                return;
            if (m_Loop)
            {
                Playback.position %= VideoDurationSeconds;
                return;
            }
            Playback.position = VideoDurationSeconds;
            Playback.playing = false;
            Playback.finished = true;
            Raise(MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
        }

        bool Open()
        {
            if (loaded)
                Raise(MediaPlayerEvent.EventType.Closing, ErrorCode.None);
            openCount++;
            loaded = false;
            ready = false;
            startedRaised = false;
            Playback.Reset();
            string fullPath = ResolvePath(m_VideoLocation, m_VideoPath);
            if (fullPath == null || !File.Exists(fullPath))
            {
                Debug.LogWarning("[AVProVideo] File not found: " + fullPath);
                Queue(MediaPlayerEvent.EventType.Error);
                return false;
            }
            loaded = true;
            Playback.playing = m_AutoStart;
            Queue(MediaPlayerEvent.EventType.MetaDataReady);
            Queue(MediaPlayerEvent.EventType.ReadyToPlay);
            Queue(MediaPlayerEvent.EventType.FirstFrameReady);
            return true;
        }

        void Queue(MediaPlayerEvent.EventType type)
        {
            pending.Enqueue(new KeyValuePair<int, MediaPlayerEvent.EventType>(openCount, type));
        }

        void Raise(MediaPlayerEvent.EventType type, ErrorCode code)
        {
            if (events != null)
                events.Invoke(this, type, code);
        }

        static string ResolvePath(FileLocation location, string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            switch (location)
            {
                case FileLocation.RelativeToStreamingAssetsFolder:
                    return Path.Combine(Application.streamingAssetsPath ?? "", path);
                case FileLocation.RelativeToPeristentDataFolder:
                    return Path.Combine(Application.persistentDataPath ?? "", path);
                case FileLocation.RelativeToDataFolder:
                    return Path.Combine(Application.dataPath ?? "", path);
                case FileLocation.RelativeToProjectFolder:
                    return Path.Combine(Path.GetDirectoryName(Application.dataPath ?? "") ?? "", path);
                default:
                    return path.StartsWith("file://") ? path.Substring("file://".Length) : path;
            }
        }

        /// <summary>Play, pause and the playing position of the opened video.</summary>
        sealed class PlaybackControl : IMediaControl
        {
            readonly MediaPlayer player;
            internal bool playing;
            internal bool finished;
            internal float position;

            internal PlaybackControl(MediaPlayer player)
            {
                this.player = player;
            }

            internal void Reset()
            {
                playing = false;
                finished = false;
                position = 0f;
            }

            /// <summary>Plays the opened video; after it has finished, plays it again from the start.</summary>
            public void Play()
            {
                if (!player.loaded)
                    return;
                if (finished)
                {
                    finished = false;
                    position = 0f;
                }
                playing = true;
            }

            public void Pause()
            {
                playing = false;
            }

            public bool IsPlaying()
            {
                return playing;
            }

            /// <summary>The playing position in milliseconds.</summary>
            public float GetCurrentTimeMs()
            {
                return position * 1000f;
            }
        }
    }
}
