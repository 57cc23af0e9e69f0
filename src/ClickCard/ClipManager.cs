/*
 * Loads the word clips for the current config entry and plays them on one shared AudioSource.
 * Start takes the clip names from GlobalManager, which must already have parsed its config, and
 * loads each one from "ClickCardAudios/<id>/<name>". PlayAudio plays the click effect first. After
 * the effect's length it plays clips[id], and after that clip's length it calls the callback with
 * true.
 */
using AsyncThread;
using System;
using UnityEngine;

namespace ClickCard
{
    public class ClipManager : MonoBehaviour
    {
        private string[] audio_name;
        [HideInInspector]
        public AudioClip[] clips = new AudioClip[3];
        public AudioSource player;
        public AudioClip effect_audio;
        public static ClipManager _instance { get; private set; }

        private void Start()
        {
            // The array is sized from the same name list that the loop reads. Three names give
            // three slots, filled in order.
            clips = new AudioClip[GlobalManager._instance.GetAudioClip().Length];
            audio_name = GlobalManager._instance.GetAudioClip();
            for (int i = 0; i < clips.Length; i++)
            {
                clips[i] = ResourcesUtil.Load<AudioClip>("ClickCardAudios/" + GlobalManager._instance.id + "/" + audio_name[i]);
            }
        }

        private void Awake()
        {
            _instance = this;
        }

        private void OnDestroy()
        {
            _instance = null;
        }

        //点击播放
        public void PlayAudio(int id, Action<bool> callback)
        {
            //先播放点击音效
            PlayEffectAudio();
            //等待点击音效播放完再播放对应的英文单词
            AsyncEvent._instance.Create(() =>
            {
                // The id indexes clips directly, so it must lie between 0 and the number of names
                // minus one.
                player.clip = clips[id];
                player.Play();
                //对应英文播放完成回调
                AsyncEvent._instance.Create(() => { callback.Invoke(true); }, clips[id].length);
            }, effect_audio.length);
        }

        //点击音效
        private void PlayEffectAudio()
        {
            player.clip = effect_audio;
            player.Play();
        }
    }
}
