/*
 * Relays pointer clicks on this object to an inspector-assignable event that passes the clicked
 * GameObject, so one listener can tell several sources apart.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[System.Serializable]
public class ButtonClickEvent : UnityEvent<GameObject>
{
}

public class ButtonClickHandler : MonoBehaviour, IPointerClickHandler
{
    public ButtonClickEvent DidClickEvent;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (DidClickEvent == null)
        {
            return;
        }
        DidClickEvent.Invoke(gameObject);
    }
}
