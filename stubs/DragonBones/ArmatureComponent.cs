// Stand-in for the DragonBones runtime for Unity: the armature component that a GameObject carries,
// its event listeners and the events it raises. The component advances its animation by the engine's
// simulated time in Update and calls the listeners with START, LOOP_COMPLETE and COMPLETE. Compiled
// twice: as DragonBones and, with the DORSAVIK symbol, as the maker's renamed copy DragonBonesDORSAVIK.
using System.Collections.Generic;
using UnityEngine;

#if DORSAVIK
namespace DragonBonesDORSAVIK
#else
namespace DragonBones
#endif
{
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    /// <summary>An event an armature raises, passed to the listeners with its type.</summary>
    public class EventObject
    {
        public const string START = "start";
        public const string LOOP_COMPLETE = "loopComplete";
        public const string COMPLETE = "complete";

        public string type;
        public Armature armature;
        public AnimationState animationState;
    }

    /// <summary>
    /// The armature on a GameObject. Built by UnityFactory.BuildArmatureComponent, or set up in a
    /// prefab with armatureName (looked up in the shared factory's data) and animationName (played
    /// when the component wakes).
    /// </summary>
    public class UnityArmatureComponent : MonoBehaviour
    {
        public string armatureName;
        public string animationName;

        [SerializeField]
        protected int _sortingOrder;

        /// <summary>The registered data the armature was built from, kept through Instantiate.</summary>
        [SerializeField]
        string _dragonBonesName;

        Armature armatureInstance;
        readonly Dictionary<string, List<ListenerDelegate<EventObject>>> listeners = new Dictionary<string, List<ListenerDelegate<EventObject>>>();

        public Armature armature
        {
            get
            {
                if (armatureInstance == null)
                    armatureInstance = new Armature(armatureName, FindData(), this);
                return armatureInstance;
            }
        }

        public Animation animation
        {
            get { return armature.animation; }
        }

        public int sortingOrder
        {
            get { return _sortingOrder; }
            set { _sortingOrder = value; }
        }

        public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            if (!listeners.TryGetValue(type, out List<ListenerDelegate<EventObject>> list))
            {
                list = new List<ListenerDelegate<EventObject>>();
                listeners[type] = list;
            }
            list.Add(listener);
        }

        internal void Build(ArmatureData data, string dragonBonesName)
        {
            armatureName = data.name;
            _dragonBonesName = dragonBonesName;
            armatureInstance = new Armature(data.name, data, this);
        }

        /// <summary>The data of armatureName in the shared factory, or null when it has none.</summary>
        internal ArmatureData FindData()
        {
            if (string.IsNullOrEmpty(armatureName))
                return null;
            return UnityFactory.factory.FindArmatureData(armatureName, _dragonBonesName, out _);
        }

        internal void DispatchEvent(EventObject eventObject)
        {
            if (!listeners.TryGetValue(eventObject.type, out List<ListenerDelegate<EventObject>> list))
                return;
            foreach (ListenerDelegate<EventObject> listener in list.ToArray())
                listener(eventObject.type, eventObject);
        }

        void Awake()
        {
            if (!string.IsNullOrEmpty(armatureName) && !string.IsNullOrEmpty(animationName))
                armature.animation.Play(animationName);
        }

        void Update()
        {
            if (armatureInstance != null)
                armatureInstance.animation.Advance(Time.deltaTime);
        }
    }
}
