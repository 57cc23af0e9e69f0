using UnityEngine;

namespace CCWrite
{
    /// <summary>
    /// The voice clips of the character's strokes (the stroke's name read aloud), in stroke order.
    /// PaintController plays audioCache[step] when a stroke is begun on its start point.
    /// </summary>
    public class AudioCache : MonoBehaviour
    {
        public AudioClip[] clips = new AudioClip[0];

        public AudioClip this[int index]
        {
            get { return clips[index]; }
        }
    }
}
