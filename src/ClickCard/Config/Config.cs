/*
 * These are serializable data classes in the shape that JsonUtility reads and writes. Root holds a
 * list of InfoBase entries keyed by id, each with armature and texture paths and a list of clip
 * names. MyAttribute mirrors InfoBase with an array, for editing in ConfigBuilder.
 */
using System.Collections.Generic;
namespace ClickCard.Config
{
    [System.Serializable]
    public class MyAttribute
    {
        public int id;
        public string armature_name;
        public string armature_path;
        public string texture_path;
        /// <summary>
        /// Starts with one null slot. The builder reads .clip from each slot, so every slot must be
        /// filled before building.
        /// </summary>
        public InfoChild[] infos = new InfoChild[1];
    }

    [System.Serializable]
    public class Root
    {
        public List<InfoBase> scene_info;
    }

    [System.Serializable]
    public class InfoBase
    {
        public int id;//id
        public string armature_name;//骨骼动画名称
        public string armature_path;//骨骼数据
        public string texture_path;//骨骼贴图
        public List<InfoChild> level_info;//单词音频
    }

    [System.Serializable]
    public class InfoChild
    {
        public string clip;//音频名称
    }
}
