/*
 * Marks this object as a drop target: when a 2D trigger overlap starts or ends with a collider
 * whose name begins with triggerName, it broadcasts on messengerName.
 */
using System;
using UnityEngine;

public class MoveTargetObject : MonoBehaviour
{
    public string messengerName;
    public string triggerName;
    // Use this for initialization
    void Start()
    {
        if (string.IsNullOrEmpty(messengerName))
        {
            // Same default channel MoveTargetTouch listens on.
            messengerName = "CollisionTarget";
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other == null)
        {
            return;
        }
        if (other.name.StartsWith(triggerName))
        {
            // The first argument is a leave flag, false on entry.
            Messenger<bool, GameObject, GameObject>.Broadcast(messengerName, false, other.gameObject, this.gameObject);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other == null)
        {
            return;
        }
        if (other.name.StartsWith(triggerName))
        {
            Messenger<bool, GameObject, GameObject>.Broadcast(messengerName, true, other.gameObject, this.gameObject);
        }
    }


}
