using UnityEngine;

namespace CCWrite
{
    /// <summary>
    /// The effect sounds of the write scene's animation, in the order OtherSetting's animation type
    /// expects them (clipCache[0] the per-stroke sound, later indexes the exit or ending sounds).
    /// </summary>
    public class AudioClipCache : MonoBehaviour
    {
        public AudioClip[] clips = new AudioClip[0];

        public AudioClip this[int index]
        {
            get { return clips[index]; }
        }
    }
}
