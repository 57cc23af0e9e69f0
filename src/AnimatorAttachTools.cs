using UnityEngine;

public class AnimatorAttachTools : MonoBehaviour
{
	/// <summary>
	/// Replaces animator with a clone placed under a root object "Tree". The clone gets the first
	/// free name suffix: with "Hero" and "Hero(1)" active, it becomes "Hero(2)". GameObject.Find
	/// sees only active objects.
	/// </summary>
	public static void LoadAnimator(ref AnimatorMini animator)
    {
        FindSameNameObject del = null;
        del = (ref string _name, string _ori, int _id) =>
        {
            _name = _ori;
            _name += "(" + _id + ")";
            if (GameObject.Find(_name))
            {
                del(ref _name, _ori, _id + 1);
            }
        };
        var tempName = animator.gameObject.name;
        if (GameObject.Find(tempName))
        {
            var _name = tempName;
            del(ref tempName, _name,1);
        }
        var temp = GameObject.Find("Tree");
        if (temp == null)
        {
            temp = new GameObject("Tree");
        }
        var my = Instantiate<GameObject>(animator.gameObject).GetComponent<AnimatorMini>();
        my.name = my.name.Replace("(Clone)", "");
        my.name = tempName;
        my.transform.SetParent(temp.transform);
        animator = my;
    }
    private delegate void FindSameNameObject(ref string name, string ori, int id);
}
