// Part of the stand-in for the Unity engine: the UI system (UnityEngine.UI, with TextAnchor) and the
// event system (UnityEngine.EventSystems). Components hold their state and behave as Unity's do;
// nothing is drawn and there is no pointer, so a test taps a button with `onClick.Invoke()` or calls
// a handler such as `OnPointerClick` itself.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class BaseEventData
    {
        protected readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    /// <summary>
    /// The scene's event system. The first enabled one is `current`, as in Unity; a tapped button
    /// becomes its selected object.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();

        internal GameObject selectedObject;

        public static EventSystem current
        {
            get
            {
                // Systems destroyed without being disabled first (Unity null) are dropped here.
                systems.RemoveAll(system => system == null);
                return systems.Count > 0 ? systems[0] : null;
            }
            set
            {
                int index = systems.IndexOf(value);
                if (index > 0)
                {
                    systems.RemoveAt(index);
                    systems.Insert(0, value);
                }
            }
        }

        public GameObject currentSelectedGameObject
        {
            get { return selectedObject; }
        }

        private void OnEnable()
        {
            if (!systems.Contains(this))
            {
                systems.Add(this);
            }
        }

        private void OnDisable()
        {
            systems.Remove(this);
        }
    }

    /// <summary>
    /// Stands in for the module that turns touches into pointer events; there are no touches here.
    /// </summary>
    public class StandaloneInputModule : UIBehaviour
    {
    }

    /// <summary>
    /// Lets colliders under the camera receive pointer events; with no pointer it holds no state.
    /// </summary>
    public class PhysicsRaycaster : UIBehaviour
    {
    }

    public class Physics2DRaycaster : PhysicsRaycaster
    {
    }

    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        PointerDown = 2,
        PointerUp = 3,
        PointerClick = 4
    }

    /// <summary>
    /// Calls the callbacks of its entries whose eventID matches each pointer event it receives.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler,
        IPointerUpHandler, IPointerClickHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField]
        private List<Entry> m_Delegates;

        public List<Entry> triggers
        {
            get
            {
                if (m_Delegates == null)
                {
                    m_Delegates = new List<Entry>();
                }
                return m_Delegates;
            }
            set { m_Delegates = value; }
        }

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            // Entries added by a callback wait for the next event, as in Unity.
            List<Entry> entries = triggers;
            for (int i = 0, count = entries.Count; i < count; ++i)
            {
                Entry entry = entries[i];
                if (entry.eventID == id && entry.callback != null)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerEnter, eventData);
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerExit, eventData);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerDown, eventData);
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerUp, eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerClick, eventData);
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        [SerializeField]
        private string m_Text = string.Empty;

        /// <summary>
        /// Null is stored as the empty string, as in Unity.
        /// </summary>
        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;

        /// <summary>
        /// Width of the longest line laid out on one line: with no font metrics here, a wide (CJK,
        /// full-width) character takes fontSize and any other character half of it.
        /// </summary>
        public virtual float preferredWidth
        {
            get
            {
                float widest = 0f;
                float width = 0f;
                foreach (char c in m_Text)
                {
                    if (c == '\n')
                    {
                        widest = Math.Max(widest, width);
                        width = 0f;
                    }
                    else if (c != '\r')
                    {
                        width += IsWide(c) ? fontSize : fontSize * 0.5f;
                    }
                }
                return Math.Max(widest, width);
            }
        }

        private static bool IsWide(char c)
        {
            return (c >= '\u1100' && c <= '\u115F') || (c >= '\u2E80' && c <= '\uA4CF')
                || (c >= '\uAC00' && c <= '\uD7A3') || (c >= '\uF900' && c <= '\uFAFF')
                || (c >= '\uFE30' && c <= '\uFE4F') || (c >= '\uFF00' && c <= '\uFF60')
                || (c >= '\uFFE0' && c <= '\uFFE6');
        }
    }

    public class Image : Graphic
    {
        [SerializeField]
        private float m_FillAmount = 1f;

        public Sprite sprite { get; set; }

        /// <summary>
        /// Kept within 0..1, as in Unity.
        /// </summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Mask : UIBehaviour
    {
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    /// <summary>
    /// A tap invokes onClick; invoking onClick first makes the button the event system's selected
    /// object, as pressing it does in Unity, so handlers may read
    /// `EventSystem.current.currentSelectedGameObject`.
    /// </summary>
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
            [NonSerialized]
            internal Button button;

            public new void Invoke()
            {
                EventSystem eventSystem = EventSystem.current;
                if (button != null && eventSystem != null)
                {
                    eventSystem.selectedObject = button.gameObject;
                }
                base.Invoke();
            }
        }

        [SerializeField]
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get
            {
                // Linked on each read so a copied button selects itself, not the original.
                if (m_OnClick != null)
                {
                    m_OnClick.button = this;
                }
                return m_OnClick;
            }
            set { m_OnClick = value; }
        }

        /// <summary>
        /// A tap: ignored while the button is inactive, disabled or not interactable.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!isActiveAndEnabled || !interactable)
            {
                return;
            }
            onClick.Invoke();
        }
    }

    public class InputField : Selectable
    {
        [SerializeField]
        private string m_Text = string.Empty;

        /// <summary>
        /// Null is stored as the empty string, as in Unity.
        /// </summary>
        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }

    /// <summary>
    /// A scroll is a change of normalizedPosition (0..1 on each axis when at rest; (0, 1) is the top
    /// left, where Unity's lists start); each change raises onValueChanged with the new position.
    /// </summary>
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField]
        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        public RectTransform content;

        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                if (value.x == m_NormalizedPosition.x && value.y == m_NormalizedPosition.y)
                {
                    return;
                }
                m_NormalizedPosition = value;
                if (onValueChanged != null)
                {
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    /// <summary>
    /// Finds the UI graphics under a screen point. Nothing is drawn here, so no graphic is ever
    /// under a point and Raycast adds no results.
    /// </summary>
    public class GraphicRaycaster : UIBehaviour
    {
        public enum BlockingObjects
        {
            None = 0,
            TwoD = 1,
            ThreeD = 2,
            All = 3
        }

        public BlockingObjects blockingObjects { get; set; } = BlockingObjects.None;

        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
        }
    }
}
