/*
 * Keeps every AnimatorMini under sequential int keys and, in Update, calls RunIn on each of them
 * in registration order once per frame.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class AnimatorSystem : MonoBehaviour
{
    Dictionary<int, AnimatorMini> pairs = new Dictionary<int, AnimatorMini>();
    private int Length;
    public int Count
    {
        get
        {
            return pairs.Count;
        }
    }
    public AnimatorMini this[int value]
    {
        get
        {
            return pairs[value];
        }
    }
    /// <summary>
    /// An animator that is already registered is skipped. Keys come from Length, and since nothing
    /// here removes entries they stay 0 to Count-1, which the index loops rely on.
    /// </summary>
    public void AddAnimator(AnimatorMini animator)
    {
        if (pairs.ContainsValue(animator))
        {
            Debug.Log("+[AnimatorMini Info] has the same name (" + animator.name + ") exist");
            return;
        }
        pairs.Add(Length, animator);
        Length++;
    }
    public AnimatorMini[] GetAnimatorMinis()
    {
        var minis = new AnimatorMini[Count];
        for (int i = 0; i < Count; i++)
        {
            minis[i] = pairs[i];
        }
        return minis;
    }
    /// <summary>
    /// Returns the first registered animator with that name, or null.
    /// </summary>
    public AnimatorMini GetName(string value)
    {
        AnimatorMini animatorMini = null;
        for (int i = 0; i < Count; i++)
        {
            if (pairs[i].name == value)
            {
                animatorMini = pairs[i];
                break;
            }
        }
        return animatorMini;
    }
    void Update()
    {
        for (int i = 0; i < Count; i++)
        {
            pairs[i].RunIn();
        }
    }
}
