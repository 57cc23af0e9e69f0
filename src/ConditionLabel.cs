/*
 * Describes one transition out of the state above it. next_tag names the target, HasExitTime
 * defers the switch to the end of the clip, and the _fields entries are the conditions. A "None"
 * target disables the object in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class ConditionLabel : MonoBehaviour
{
    public bool HasExitTime = true;
    [HideInInspector]
    public string next_tag = "idle";
    [HideInInspector]
    public int selection = 1;
    [HideInInspector]
    public List<AnimatorMiniModelClass.ConditionField> _fields = new List<AnimatorMiniModelClass.ConditionField>();
    public bool has_condition
    {
        get
        {
            if (_fields.Count > 0)
                return true;

            return false;
        }
    }

    void Awake()
    {
        if (next_tag == "None")
        {
            gameObject.name += "(Not Active)";
            gameObject.SetActive(false);
        }
    }

    void OnDrawGizmosSelected()
    {
        transform.parent.parent.GetComponent<AnimatorMini>().DrawRect();
    }
}
