/*
 * Animates one pickup item's scale between zero and ShowActionTarget, and hides the item when the
 * player touches it. Show and Hide only set a target for Update to animate toward; Show is ignored
 * while m_IsShowing is set, and Hide while it is not. An item given a previous item through Show
 * can be picked only after that one has triggered, so a row is collected in order. The collider
 * follows GameController.IsTouchEnabled every frame.
 */
using UnityEngine;

/// <summary>
/// 拾取的水果控制
/// </summary>
public class PickupThing : MonoBehaviour
{
    private bool m_IsStartAction;
    private bool m_IsShowing;
    private bool m_IsTrigger;
    private bool m_IsTriggerEnabledForShow;
    private bool m_IsTroggerEnabledForPlayer;
    private PickupThing m_LastThing;
    private float m_ActionTime;

    private Vector3 m_ShowActionTarget;
    private Vector3 m_ActionTarget;
    private BoxCollider m_BoxCollider;
    private AudioClip m_PickupClip;

    public bool IsTrigger
    {
        get { return m_IsTrigger; }
        set { m_IsTrigger = value; }
    }

    public bool IsTriggerEnabledForShow
    {
        get { return m_IsTriggerEnabledForShow; }
        set { m_IsTriggerEnabledForShow = value; }
    }

    public Vector3 ShowActionTarget
    {
        get { return m_ShowActionTarget; }
        set { m_ShowActionTarget = value; }
    }

    private void Start ()
    {
        m_IsStartAction = false;
        m_IsShowing = false;
        IsTrigger = false;
        IsTriggerEnabledForShow = false;
        ShowActionTarget = Vector3.one;
        m_ActionTarget = ShowActionTarget;
        m_BoxCollider = GetComponent<BoxCollider>();
        m_PickupClip = Resources.Load<AudioClip>("Audios/Write/Pickup");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (IsTriggerEnabledForShow)
        {
            if (m_LastThing != null)
            {
                if (other.gameObject.tag == "Player" && m_LastThing.IsTrigger)
                {
                    IsTrigger = true;
                    Hide();
                }
            }
            else
            {
                if (other.gameObject.tag == "Player")
                {
                    IsTrigger = true;
                    Hide();
                }
            }
        }
    }

    private void Update()
    {
        if (m_IsStartAction)
        {
            // The lerp starts from the opposite end: from zero when showing and from
            // ShowActionTarget when hiding. m_ActionTime gains 2.5 per second, so a full change
            // takes about 0.4 seconds.
            transform.localScale = Vector3.Lerp(m_IsShowing ? ShowActionTarget : Vector3.zero,
                m_ActionTarget, m_ActionTime += Time.deltaTime*2.5f);

            // Within 0.05 of the target the animation stops and m_IsShowing flips; a finished hide
            // is snapped to zero, while a finished show keeps its last lerped scale.
            if (Vector3.Distance(transform.localScale, m_ActionTarget) < 0.05f)
            {
                m_ActionTime = 0;
                m_IsStartAction = false;
                if (m_IsShowing)
                    transform.localScale = Vector3.zero;
                m_IsShowing = !m_IsShowing;
            }
        }
        m_BoxCollider.enabled = GameController._instance.IsTouchEnabled ? true : false;
    }


    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="lastThing">上一个水果，控制当前不能被拾取</param>
    public void Show(PickupThing lastThing = null)
    {
        if (m_IsShowing) return;
        m_ActionTarget = ShowActionTarget;
        m_IsStartAction = true;
        m_LastThing = lastThing;
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        if (!m_IsShowing) return;
        m_ActionTarget = Vector3.zero;
        m_IsStartAction = true;
        // The pickup sound plays at the fixed point (0, 0, -10), not at the item.
        AudioSource.PlayClipAtPoint(m_PickupClip, new Vector3(0, 0, -10));
    }
}
