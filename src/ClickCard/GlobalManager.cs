/*
 * Holds the parsed scene config and the selected entry id, answers lookups for the other managers,
 * and routes scene changes. Awake sets the static instance, resets the shared step counter to 0
 * and id to 1. It then loads the TextAsset at path from Resources and parses it. It must run
 * before any component calls the getters in its Start. Each getter scans scene_info for entries
 * whose id equals the current id. If none matches, the getters return an empty string, or a
 * one-slot array for clips.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using ClickCard.Config;

namespace ClickCard
{
    public class GlobalManager : MonoBehaviour
    {
        public const string data_path = "Animations/ClickCard/";
        public const string wav_path = "ClickCardAudios/";
        public string path = "Json/DBConfig";
        public int id;

        public static GlobalManager _instance { get; private set; }
        /// <summary>
        /// Static progress counter that LayoutManager advances and resets. It survives scene loads
        /// because it is static.
        /// </summary>
        public static int step;
        private Root root;

        private void Awake()
        {
            _instance = this;
            step = 0;
            id = 1;//保底的id

            //读取并解析Json
            string json = Resources.Load<TextAsset>(path).text;
            root = JsonUtility.FromJson<Root>(json);
        }

        private void OnDestroy()
        {
            _instance = null;
        }

        #region 提供定制场景的方法
        /// <summary>
        /// 自动场景跳转过程
        /// </summary>
        /// <param name="scene_name"></param>
        public void GameSetToScene(string scene_name = "", Action<string> customer_load_method = null)
        {
            // An empty name only logs and loads nothing. A non-empty name goes to
            // SceneManager.LoadScene, or to the custom loader when one is given, for example
            // customer_load_method("Read").
            if (scene_name == "")
            {
                Debug.Log("game set");
            }
            if (scene_name != "" && customer_load_method == null)
            {
                SceneManager.LoadScene(scene_name);
            }
            else if (scene_name != "" && customer_load_method != null)
            {
                customer_load_method.Invoke(scene_name);
            }
        }

        /// <summary>
        /// 自定义场景加载过程
        /// </summary>
        /// <param name="method"></param>
        public void GameSetToScene(Action method)
        {
            Debug.Log("game set");
            // The caller's method does the whole transition. A null method throws here.
            method.Invoke();
        }
        #endregion

        #region 提供给外部调用的种种方法

        /// <summary>
        /// 骨骼动画名称
        /// </summary>
        public string GetArmature()
        {
            string value = "";
            // The loop does not stop at a match, so with duplicate ids the last entry wins.
            for (int i = 0; i < root.scene_info.Count; i++)
            {
                if (root.scene_info[i].id == id)
                {
                    value = root.scene_info[i].armature_name;
                }
            }

            return value;
        }

        /// <summary>
        /// 骨骼数据
        /// </summary>
        public string GetArmatureData()
        {
            string value = "";
            for (int i = 0; i < root.scene_info.Count; i++)
            {
                if (root.scene_info[i].id == id)
                {
                    value = root.scene_info[i].armature_path;
                }
            }
            return value;
        }

        /// <summary>
        /// 骨骼贴图
        /// </summary>

        public string GetTexture()
        {
            string value = "";
            for (int i = 0; i < root.scene_info.Count; i++)
            {
                if (root.scene_info[i].id == id)
                {
                    value = root.scene_info[i].texture_path;
                }
            }
            return value;
        }
        /// <summary>
        /// 该场景下的所有音频(点击后播放的单词音频)
        /// </summary>
        /// <returns></returns>
        public string[] GetAudioClip()
        {
            // If no entry matches, the result stays a one-element array holding null. Callers that
            // size layouts or clip arrays from its length then see 1.
            string[] clipNames = new string[1];
            for (int i = 0; i < root.scene_info.Count; i++)
            {
                if (root.scene_info[i].id == id)
                {
                    // Resized to the entry's word count. An entry with 4 level_info items gives 4
                    // names, and an empty list gives a zero-length array.
                    Array.Resize(ref clipNames, root.scene_info[i].level_info.Count);
                    for (int j = 0; j < root.scene_info[i].level_info.Count; j++)
                    {
                        clipNames[j] = root.scene_info[i].level_info[j].clip;
                    }
                }
            }
            return clipNames;
        }
        #endregion
    }
}
