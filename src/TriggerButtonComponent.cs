/*
 * Makes a GameObject with a 3D or 2D collider act like a button. Start makes sure an EventTrigger,
 * a physics raycaster on the main camera and an EventSystem with an input module exist, then
 * routes pointer enter, click, down, up and exit to this component. The handlers tint the
 * renderers of the object and its children, or shrink it while pressed with scaleAnim, and a click
 * invokes ClickEvent. Update runs the click cooldown and applies later changes to Interactable and
 * IgnoreUI. OnDisable and OnDestroy undo the raycaster blocking that IgnoreUI turns on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TriggerButtonComponent : MonoBehaviour {
    /// <summary>
    /// Selects which physics raycaster Start adds to the main camera and which collider type it
    /// checks this object for.
    /// </summary>
    public enum ColliderType { _Collider, _Collider2D }
    public Color normalColor = new Color(1f, 1f, 1f, 1f);
    public Color enterColor = new Color(245/255f, 245/255f, 245/255f, 1f);
    public Color pressdownColor = new Color(200/255f, 200/255f, 200/255f, 1f);
    public Color disableColor = new Color(200/255f, 200/255f, 200/255f, 128/255f);
    public bool feedback = true;
    public bool Interactable = true;
    public UnityEngine.Events.UnityEvent ClickEvent;
    public TriggerButtonComponent.ColliderType RayCasterType;
    /// <summary>
    /// Cooldown in seconds after a click during which further clicks are ignored; counted down in
    /// Update.
    /// </summary>
    public float touch_interal = 0.2f;
    public bool scaleAnim = false;
    [HideInInspector]
    public List<GraphicRaycaster> blockGraphic = new List<GraphicRaycaster>();
    public bool IgnoreUI = false;

    private Vector3 origin_scale;
    /// <summary>
    /// True during the click cooldown; set only when a click actually invokes ClickEvent.
    /// </summary>
    private bool isDelay = false;
    private float current_time;
    /// <summary>
    /// Last Interactable state painted onto the renderers; Update compares it with Interactable so
    /// it repaints only on a change.
    /// </summary>
    private bool appliedInteractable = false;
    /// <summary>
    /// Last IgnoreUI state pushed to blockGraphic, compared in Update the same way.
    /// </summary>
    private bool appliedIgnoreUI = false;
    private bool isEnter = false;

    void Start()
    {

        // 添加组件
        if (!transform.GetComponent<EventTrigger>()) {
            gameObject.AddComponent<EventTrigger>();
        }

        // Needs Camera.main; without a camera tagged MainCamera, the raycaster lookup here throws.
        if(RayCasterType == ColliderType._Collider) {
            if (!Camera.main.GetComponent<PhysicsRaycaster>()) {
                Camera.main.gameObject.AddComponent<PhysicsRaycaster>();
            }
        }
        else {
            if (!Camera.main.GetComponent<Physics2DRaycaster>()) {
                Camera.main.gameObject.AddComponent<Physics2DRaycaster>();
            }
        }

        // 查找EventSystem
        if (!GameObject.Find("TriggerButtonObject")) {

            // The enclosing name check skips all of this once an object named TriggerButtonObject
            // exists, so only the first button to start creates one. With no EventSystem, a new
            // one gets a StandaloneInputModule if none exists. With an EventSystem but no such
            // module, the module goes on its own new object.
            if (FindObjectsOfType<EventSystem>().Length == 0) {
                GameObject eventSystem = new GameObject("TriggerButtonObject", typeof(EventSystem));

                if (FindObjectsOfType<StandaloneInputModule>().Length == 0) {
                    eventSystem.AddComponent(typeof(StandaloneInputModule));
                }
            } else {
                if (FindObjectsOfType<StandaloneInputModule>().Length == 0) {
                    new GameObject("TriggerButtonObject", typeof(StandaloneInputModule));
                }
            }
        }


        EventTrigger trigger = transform.GetComponent<EventTrigger>();
        // Replaces the trigger list outright, so any entries set up in the Inspector are
        // discarded.
        trigger.triggers = new List<EventTrigger.Entry>();

        // 进入检测
        EventTrigger.Entry entryEnter = new EventTrigger.Entry();
        entryEnter.eventID = EventTriggerType.PointerEnter;
        entryEnter.callback.AddListener(OnPointerEnter);

        EventTrigger.Entry entryClick = new EventTrigger.Entry();
        entryClick.eventID = EventTriggerType.PointerClick;
        entryClick.callback.AddListener(OnPointerClick);

        // 按下检测
        EventTrigger.Entry entryDown = new EventTrigger.Entry();
        entryDown.eventID = EventTriggerType.PointerDown;
        entryDown.callback.AddListener(OnPointerDown);

        // 抬起检测
        EventTrigger.Entry entryUp = new EventTrigger.Entry();
        entryUp.eventID = EventTriggerType.PointerUp;
        entryUp.callback.AddListener(OnPointerUp);

        // 离开检测
        EventTrigger.Entry entryExit = new EventTrigger.Entry();
        entryExit.eventID = EventTriggerType.PointerExit;
        entryExit.callback.AddListener(OnPointerExit);

        trigger.triggers.Add(entryEnter);
        trigger.triggers.Add(entryClick);
        trigger.triggers.Add(entryDown);
        trigger.triggers.Add(entryUp);
        trigger.triggers.Add(entryExit);

        if (RayCasterType == ColliderType._Collider) {
            if (!gameObject.GetComponent<Collider>()) {
                // A missing collider is only logged; setup goes on and the button never receives
                // pointer events.
                Debug.Log("未添加Collider，button不会响应");
            }
        } else {
            if (!gameObject.GetComponent<Collider2D>()) {
                Debug.Log("未添加Collider2D，button不会响应");
            }
        }

        // Scale is captured once here. scaleAnim shrinks from it and restores to it, so later
        // scale changes by other code are overwritten on release.
        origin_scale = transform.localScale;

        if (!Interactable) {
            Renderer rend = gameObject.GetComponent<Renderer>();
            if (rend != null) {
                rend.material.color = disableColor;
            }
            foreach (var childRend in transform.GetComponentsInChildren<Renderer>()) {
                childRend.material.color = disableColor;
            }
            // Marks the disabled colour as applied so Update does not paint it again;
            // appliedInteractable stays false when enabled, which matches Interactable.
            appliedInteractable = Interactable;
        }

        // Start applies IgnoreUI itself and then records it, so Update does not apply it again.
        if (IgnoreUI) {
            foreach (var raycaster in blockGraphic) {
                raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.All;
            }
        }

        appliedIgnoreUI = IgnoreUI;
    }

    // 点击
    public void OnPointerClick(BaseEventData eventData) {
        if (!Interactable)
            return;

        if (isDelay)
            return;

        // isDelay is set before Invoke, so the cooldown is already active while listeners run.
        if (ClickEvent != null) {
            isDelay = true;
            ClickEvent.Invoke();
        }
    }

    public void OnPointerDown(BaseEventData eventData) {
        if (!Interactable)
            return;

        if (scaleAnim) {
            // Shrinks x and y by a fixed 0.02 from the captured scale and leaves z alone, e.g. (1,
            // 1, 1) becomes (0.98, 0.98, 1). With scaleAnim on, no press colour is applied.
            gameObject.transform.localScale = new Vector3(origin_scale.x - 0.02f, origin_scale.y - 0.02f, origin_scale.z);
        }

        else {
            if (feedback) {
                Renderer rend = gameObject.GetComponent<Renderer>();
                if (rend != null) {
                    rend.material.color = pressdownColor;
                }
                foreach (var childRend in transform.GetComponentsInChildren<Renderer>()) {
                    childRend.material.color = pressdownColor;
                }
            }
        }
    }

    public void OnPointerEnter(BaseEventData eventData) {
        if (!Interactable)
            return;

        // Hover tinting ignores both feedback and scaleAnim; every enabled button tints on enter.
        Renderer rend = gameObject.GetComponent<Renderer>();
        if (rend != null) {
            rend.material.color = enterColor;
        }
        foreach (var childRend in transform.GetComponentsInChildren<Renderer>()) {
            childRend.material.color = enterColor;
        }
    }

    public void OnPointerExit(BaseEventData eventData) {
        if (!Interactable)
            return;

        // Leaving always returns to normalColor, which also clears a press tint if the pointer
        // leaves while held.
        Renderer rend = gameObject.GetComponent<Renderer>();
        if (rend != null) {
            rend.material.color = normalColor;
        }
        foreach (var childRend in transform.GetComponentsInChildren<Renderer>()) {
            childRend.material.color = normalColor;
        }
    }

    public void OnPointerUp(BaseEventData eventData) {
        if (!Interactable)
            return;

        // Release undoes OnPointerDown: the captured scale comes back, or the colour goes to
        // enterColor for a pointer still over the button.
        if (scaleAnim) {
            gameObject.transform.localScale = origin_scale;
        }

        else {
            if (feedback) {
                Renderer rend = gameObject.GetComponent<Renderer>();
                if (rend != null) {
                    rend.material.color = enterColor;
                }
                foreach (var childRend in transform.GetComponentsInChildren<Renderer>()) {
                    childRend.material.color = enterColor;
                }
            }
        }
    }


    void Update() {

        // With touch_interal 0.2, deltaTime accumulates until current_time reaches 0.2. Clicks
        // unlock on the following Update, when the timer resets to zero.
        if (isDelay) {
            if (current_time < touch_interal)
                current_time += Time.deltaTime;
            else {
                current_time = 0f;
                isDelay = false;
            }
        }

        // Disabling paints disableColor and enabling paints normalColor, even if the pointer is
        // over the button at that moment.
        if (Interactable != appliedInteractable) {
            if (!Interactable) {
                Renderer rend = gameObject.GetComponent<Renderer>();
                if (rend != null) {
                    rend.material.color = disableColor;
                }
                foreach (var childRend in transform.GetComponentsInChildren<Renderer>()) {
                    childRend.material.color = disableColor;
                }
                appliedInteractable = Interactable;
            } else {
                Renderer rend = gameObject.GetComponent<Renderer>();
                if (rend != null) {
                    rend.material.color = normalColor;
                }
                foreach (var childRend in transform.GetComponentsInChildren<Renderer>()) {
                    childRend.material.color = normalColor;
                }
                appliedInteractable = Interactable;
            }
        }

        // IgnoreUI changes after Start reach the raycasters once per change.
        if (IgnoreUI != appliedIgnoreUI) {
            FixGraphic(IgnoreUI);
            appliedIgnoreUI = IgnoreUI;
        }
    }

    /// <summary>
    /// true sets each listed raycaster's blockingObjects to All and false sets it to None; an empty
    /// list changes nothing.
    /// </summary>
    void FixGraphic(bool value) {
        if (value) {
            foreach (var raycaster in blockGraphic) {
                raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.All;
            }
        }
        else {
            foreach (var raycaster in blockGraphic) {
                raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;
            }
        }
    }

    void OnDestroy() {
        // Resets the listed raycasters to None so they do not keep blocking once this button is
        // gone.
        FixGraphic(false);
    }

    void OnDisable() {

        FixGraphic(false);
        // Update applies IgnoreUI again once the button is enabled.
        appliedIgnoreUI = false;
    }
}
