/*
 * Clones an AnimatorMini's object under a root object named "Tree", creating that root if it is
 * missing, names the clone so that no active object shares its name, and returns the clone through
 * the ref parameter.
 */
using UnityEngine;

public class AnimatorAttachTools : MonoBehaviour
{
	public static void LoadAnimator(ref AnimatorMini animator)
    {
        FindSameNameObject nextFreeName = null;
        // The lambda needs its own delegate type because Action cannot take a ref parameter. If
        // "Hero" and "Hero(1)" are both taken, the recursion ends at "Hero(2)".
        nextFreeName = (ref string _name, string _ori, int _id) =>
        {
            _name = _ori;
            _name += "(" + _id + ")";
            if (GameObject.Find(_name))
            {
                nextFreeName(ref _name, _ori, _id + 1);
            }
        };
        var tempName = animator.gameObject.name;
        if (GameObject.Find(tempName))
        {
            var _name = tempName;
            nextFreeName(ref tempName, _name,1);
        }
        var tree = GameObject.Find("Tree");
        if (tree == null)
        {
            tree = new GameObject("Tree");
        }
        var clone = Instantiate<GameObject>(animator.gameObject).GetComponent<AnimatorMini>();
        clone.name = clone.name.Replace("(Clone)", "");
        clone.name = tempName;
        clone.transform.SetParent(tree.transform);
        animator = clone;
    }
    private delegate void FindSameNameObject(ref string name, string ori, int id);
}
