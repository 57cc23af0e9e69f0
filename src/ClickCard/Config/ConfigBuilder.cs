/*
 * Turns the attributes array into the JSON config text. CreateJson maps each MyAttribute to an
 * InfoBase whose level_info holds one InfoChild per infos entry. It then serializes the Root
 * pretty-printed, logs it and keeps it in previewText.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ClickCard.Config
{
    public class ConfigBuilder : MonoBehaviour
    {
        [HideInInspector]
        public MyAttribute[] attributes = new MyAttribute[1];
        [HideInInspector]
        public string previewText = "";

        private void Awake()
        {
            // The component removes itself as soon as it wakes in a running scene, so it plays no
            // part at runtime.
            Destroy(gameObject.GetComponent<ConfigBuilder>());
        }

        /// <summary>
        /// 创建Json
        /// </summary>
        public void CreateJson()
        {
            Root root = new Root();
            root.scene_info = new List<InfoBase>();
            for (int i = 0; i < attributes.Length; i++)
            {
                List<InfoChild> children = new List<InfoChild>();
                // A null infos array or a null element here throws, and no JSON is produced.
                for (int j = 0; j < attributes[i].infos.Length; j++)
                {
                    children.Add(CreateChild(attributes[i].infos[j].clip));
                }
                root.scene_info.Add(CreateBase(attributes[i].id, attributes[i].armature_name, attributes[i].armature_path, attributes[i].texture_path, children));
            }

            // Passing true pretty-prints the JSON with indentation, so previewText is readable.
            string json = JsonUtility.ToJson(root, true);
            Debug.Log("生成出来的json，如下:");
            Debug.Log(json);
            previewText = json;
        }

        private InfoBase CreateBase(int id, string armature_name, string armature_path, string texture_path, List<InfoChild> data)
        {
            return new InfoBase()
            {
                id = id,
                armature_name = armature_name,
                armature_path = armature_path,
                texture_path = texture_path,
                level_info = data
            };
        }

        private InfoChild CreateChild(string clip)
        {
            return new InfoChild()
            {
                clip = clip
            };
        }
    }
}
