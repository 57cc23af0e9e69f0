/*
 * Loads DragonBones atlas and skeleton data from file names supplied by GlobalManager, builds the
 * named armature onto the game object of anim, sets its render order and starts playing an
 * animation. The component can then remove itself.
 */
using DragonBones;
using UnityEngine;

namespace ClickCard {
    /// <summary>
    /// dragonbones动画绑定类
    /// </summary>
    public class BindDragonBones : MonoBehaviour {
        /// <summary>
        /// dragonbones动画控制器
        /// </summary>
        public UnityArmatureComponent anim = null;

        /// <summary>
        /// 动画纹理图存储路径
        /// </summary>
        private string texture_path;

        /// <summary>
        /// 动画骨架序列存储路径
        /// </summary>
        private string armature_path;

        /// <summary>
        /// 动画骨骼数据结构名
        /// </summary>
        public string armature_name;

        /// <summary>
        /// 渲染层级
        /// </summary>
        [Range(0, 50)]
        public int sortLayer = 0;

        /// <summary>
        /// 加载完成后是否删除
        /// </summary>
        public bool dispose_on_awake = false;

        // Use this for initialization
        void Start() {
            // GlobalManager._instance must already exist when Start runs.
            texture_path = "Animations/ClickCard/" + GlobalManager._instance.GetTexture();
            armature_name = GlobalManager._instance.GetArmature();
            armature_path = "Animations/ClickCard/" + GlobalManager._instance.GetArmatureData();
            Debug.Log("********armature_path=" + armature_path);
            var atlasData = UnityFactory.factory.LoadTextureAtlasData(texture_path, null, 0);
            // The skeleton path is the texture path with every "texture" replaced by "skeleton".
            // For example, "Animations/ClickCard/hero_texture" becomes
            // "Animations/ClickCard/hero_skeleton".
            string skeletonPath = texture_path.Replace("texture", "skeleton");
            var dragonData = UnityFactory.factory.LoadDragonBonesData(skeletonPath, null, 0.01f);
            // The armature is built onto anim.gameObject, so anim must be assigned in the
            // inspector.
            UnityFactory.factory.BuildArmatureComponent(armature_name, dragonData.name, null, atlasData.name, anim.gameObject);
            anim.sortingOrder = sortLayer;
            // The integer becomes the animation name, so 1 plays "1". -1 leaves the play count to
            // the animation data.
            anim.animation.Play(animation_name.ToString(), -1);
            if (dispose_on_awake) {
                // Only this component is destroyed. The game object and the built armature stay.
                Destroy(gameObject.GetComponent<BindDragonBones>());
            }
        }

        public int animation_name = 1;

        // Update is called once per frame
        void Update() {
            
        }
    }
}
