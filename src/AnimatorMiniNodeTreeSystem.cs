/*
 * Runs a small state machine over a DragonBones armature. Each child holding a StateLabel
 * registers an action under its own name, and typed parameters feed the children's transition
 * conditions. Start, or an explicit ApplyBuiltInMotion call, plays the child at index
 * defaultState, and ChangeState does nothing before that. Every frame AnimatorSystem calls RunIn,
 * which counts time against the clip duration reported by the playing state. Once that duration is
 * passed, RunIn reruns the state's action so its conditions are tested again, and any transition
 * queued in toNextState fires.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class AnimatorMini : MonoBehaviour, AnimatorMiniModelClass.IBindingMethod, AnimatorMiniModelClass.IBindingField
{
    public event AnimatorMiniModelClass.AnimatorEvents onAnimationOver, onAnimationStart;
    /// <summary>
    /// This is an index among this object's children, not a key; GetIdle turns it into that child's
    /// name.
    /// </summary>
    [HideInInspector]
    public int defaultState = 0;
    public DragonBones.UnityArmatureComponent anim;
    public bool enable_on_awake = true;
    public float Progress { private set; get; }
    /// <summary>
    /// Each state's action sets this from its clip length, and RunIn compares Progress against it.
    /// </summary>
    public float duration { set; get; }
    public string current_state { set; get; }
    [HideInInspector]
    public List<AnimatorMiniModelClass.ParametersField> parameters = new List<AnimatorMiniModelClass.ParametersField>();
    /// <summary>
    /// Maps a state name to the action its StateLabel registered; the children fill it during their
    /// Awake.
    /// </summary>
    Dictionary<string, Action> tree = new Dictionary<string, Action>();
    Dictionary<string, Action> overListeners = new Dictionary<string, Action>();
    /// <summary>
    /// Each state action resets this to a no-op and may replace it with a deferred transition.
    /// RunIn invokes it after the clip time is passed.
    /// </summary>
    internal Action toNextState;
    /// <summary>
    /// Becomes true once the current state's time has passed its duration. It decides whether
    /// ChangeState fires the outgoing state's over listeners.
    /// </summary>
    bool is_current = false;
    internal bool isApply { private set; get; }
    Action afterInit;
    /// <summary>
    /// defaultState must index a child whose state is registered, or the tree lookup in
    /// ApplyBuiltInMotion fails.
    /// </summary>
    private string GetIdle()
    {
        string value = "";
        foreach (var entry in tree)
        {
            if (entry.Key == transform.GetChild(defaultState).name)
            {
                value = entry.Key; break;
            }
        }
        return value;
    }
    /// <summary>
    /// Only names of direct children are registered. A second child with the same name makes
    /// Dictionary.Add throw.
    /// </summary>
    public void AddState(string key, Action sender)
    {
        if (transform.Find(key))
        {
            tree.Add(key, sender);
        }
    }
    /// <summary>
    /// Raises onAnimationStart for the default state and runs its action. It then runs and clears
    /// the callbacks queued through AfterInit, so each of them runs only once.
    /// </summary>
    public void ApplyBuiltInMotion()
    {
        isApply = true;
        toNextState = () => { };
        /// Invoke initial state
        onAnimationStart?.Invoke(GetIdle(), () => { });
        tree[GetIdle()]();
        DoCallback();
    }
    /// <summary>
    /// Writes every entry whose name matches and whose type code is 1, not just the first. A name
    /// that exists only with another type logs a warning and changes nothing.
    /// </summary>
    public void SetInteger(string condition, int value)
    {
        int? signal = null;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (parameters[i].condition == condition && parameters[i].selection == 1)
            {
                signal = parameters[i].int_value = value;
            }
        }
        if (signal == null)
        {
            Debug.LogWarning("waring: \"" + condition + "\" is not an Integer parameter");
        }
    }
    /// <summary>
    /// Here id is the list index. An index that is out of range or points at a non-integer entry
    /// only logs a warning.
    /// </summary>
    public void SetInteger(int id, int value)
    {
        int? signal = null;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (i == id && parameters[i].selection == 1)
            {
                signal = parameters[i].int_value = value;
            }
        }
        if (signal == null)
        {
            Debug.LogWarning("waring: \"" + id + "\" is not an Integer parameter");
        }
    }
    public void SetFloat(string condition, float value)
    {
        float? signal = null;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (parameters[i].condition == condition && parameters[i].selection == 0)
            {
                signal = parameters[i].float_value = value;
            }
        }
        if (signal == null)
        {
            Debug.LogWarning("waring: \"" + condition + "\" is not an Float parameter");
        }
    }
    public void SetFloat(int id, float value)
    {
        float? signal = null;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (i == id && parameters[i].selection == 0)
            {
                signal = parameters[i].float_value = value;
            }
        }
        if (signal == null)
        {
            Debug.LogWarning("waring: \"" + id + "\" is not an Float parameter");
        }
    }
    /// <summary>
    /// signal holds the type code of the last match, so any value other than 2 means no bool of
    /// that name was found.
    /// </summary>
    public void SetBool(string condition, bool value)
    {
        var signal = -1;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (parameters[i].condition == condition && parameters[i].selection == 2)
            {
                parameters[i].bool_value = value;
                signal = parameters[i].selection;
            }
        }
        if (signal != 2)
        {
            Debug.LogWarning("waring: \"" + condition + "\" is not an Bool parameter");
        }
    }
    public void SetBool(int id, bool value)
    {
        var signal = -1;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (i == id && parameters[i].selection == 2)
            {
                parameters[i].bool_value = value;
                signal = parameters[i].selection;
            }
        }
        if (signal != 2)
        {
            Debug.LogWarning("waring: " + id + " is not an Bool parameter");
        }
    }
    /// <summary>
    /// With duplicate names the last matching entry wins. No match logs a warning and then throws.
    /// </summary>
    public int GetInteger(string condition)
    {
        int? signal = null;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (parameters[i].condition == condition && parameters[i].selection == 1)
            {
                signal = parameters[i].int_value;
            }
        }
        if (signal == null)
        {
            Debug.LogWarning("waring: " + condition + " is not an Integer parameter");
            throw new Exception("waring: " + condition + " is not an Integer parameter");
        }
        return signal.Value;
    }
    public int GetInteger(int id)
    {
        int? signal = null;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (i == id && parameters[i].selection == 1)
            {
                signal = parameters[i].int_value;
            }
        }
        if (signal == null)
        {
            Debug.LogWarning("waring: " + id + " is not an Integer parameter");
            throw new Exception("waring: " + id + " is not an Integer parameter");
        }
        return signal.Value;
    }
    public float GetFloat(string condition)
    {
        float? signal = null;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (parameters[i].condition == condition && parameters[i].selection == 0)
            {
                signal = parameters[i].float_value;
            }
        }
        if (signal == null)
        {
            Debug.LogWarning("waring: " + condition + " is not an Float parameter");
            throw new Exception("waring: " + condition + " is not an Float parameter");
        }
        return signal.Value;
    }
    public float GetFloat(int id)
    {
        float? signal = null;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (i == id && parameters[i].selection == 0)
            {
                signal = parameters[i].float_value;
            }
        }
        if (signal == null)
        {
            Debug.LogWarning("waring: " + id + " is not an Float parameter");
            throw new Exception("waring: " + id + " is not an Float parameter");
        }
        return signal.Value;
    }
    public bool GetBool(string condition)
    {
        var value = false;
        var signal = -1;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (parameters[i].condition == condition && parameters[i].selection == 2)
            {
                value = parameters[i].bool_value;
                signal = parameters[i].selection;
            }
        }
        if (signal != 2)
        {
            Debug.LogWarning("waring: " + condition + " is not an Bool parameter");
            throw new Exception("waring: " + condition + " is not an Bool parameter");
        }
        return value;
    }
    public bool GetBool(int id)
    {
        var value = false;
        var signal = -1;
        for (int i = 0; i < parameters.Count; i++)
        {
            if (i == id && parameters[i].selection == 2)
            {
                value = parameters[i].bool_value;
                signal = parameters[i].selection;
            }
        }
        if (signal != 2)
        {
            Debug.LogWarning("waring: " + id + " is not an Bool parameter");
            throw new Exception("waring: " + id + " is not an Bool parameter");
        }
        return value;
    }
    private void AfterInit(Action callback)
    {
        afterInit += callback;
    }
    private void DoCallback()
    {
        afterInit?.Invoke();
        afterInit = null;
    }
    /// <summary>
    /// Before ApplyBuiltInMotion has run, nothing happens; the log appears only when
    /// enable_on_awake is false.
    /// </summary>
    public void ChangeState(string tag)
    {
        if (!isApply)
        {
            if (!enable_on_awake)
                Debug.Log("the motion is not apply, use ApplyBuiltInMotion instead");
            return;
        }
        // The outgoing state's over listeners and onAnimationOver fire only if it ran past its
        // duration. Switching mid-clip skips them.
        if (is_current)
        {
            if (overListeners.ContainsKey(current_state))
            {
                overListeners[current_state]();
            }
            onAnimationOver?.Invoke(current_state, () => { });
        }
        // ResetState restarts the time count before the new state's action sets a fresh duration.
        // An unregistered tag makes the tree lookup throw.
        ResetState();
        onAnimationStart?.Invoke(tag, () => { });
        Debug.Log("+[Animator info], play: " + tag);
        tree[tag]();
    }
    private void ResetState()
    {
        Progress = 0f;
        is_current = false;
    }
    /// <summary>
    /// With anim_over true, the handler is combined into the over listeners, which run when the
    /// state's time runs out. With false, it is added to the StateLabel's entry events, which run
    /// when the state is entered from a different state.
    /// </summary>
    public void AddListener(string state, bool anim_over, Action events)
    {
        if (anim_over)
        {
            if (!overListeners.ContainsKey(state))
                overListeners.Add(state, events);
            else
                overListeners[state] += events;
            return;
        }

        if (tree.ContainsKey(state))
            transform.Find(state).GetComponent<StateLabel>().PlusEvent(events);
    }
    public void RemoveListenerAll(string state, bool anim_over)
    {
        if (anim_over)
        {
            if (overListeners.ContainsKey(state))
                overListeners.Remove(state);
            return;
        }

        if (tree.ContainsKey(state))
            transform.Find(state).GetComponent<StateLabel>().SetEvent(() => { });
    }
    /// <summary>
    /// For over listeners this only replaces an existing entry; if none was registered, the handler
    /// is not added.
    /// </summary>
    public void RemoveListenerAllAndAddNew(string state, bool anim_over, Action events)
    {
        if (anim_over)
        {
            if (overListeners.ContainsKey(state))
                overListeners[state] = events;
            return;
        }

        if (tree.ContainsKey(state))
            transform.Find(state).GetComponent<StateLabel>().SetEvent(events);
    }
    /// <summary>
    /// Creates the shared AnimatorSystem the first time one is needed, so every animator gets
    /// ticked.
    /// </summary>
    private void Awake()
    {
        if (!FindObjectOfType<AnimatorSystem>())
        {
            new GameObject("AnimatorSystem", typeof(AnimatorSystem));
        }
        /// add data
        FindObjectOfType<AnimatorSystem>().AddAnimator(this);
    }
    public void RunIn()
    {
        if (string.IsNullOrEmpty(current_state))
        {
            return;
        }
        /// add time
        Progress += Time.deltaTime;

        /// fetch the FSM
        if (Progress > duration)
        {
            Progress = 0f;
            // Over listeners fire here only on the first pass; later passes of the same state skip
            // them.
            if (!is_current)
            {
                if (overListeners.ContainsKey(current_state))
                {
                    overListeners[current_state]();
                }
                is_current = true;
            }
            // Rerunning the same state skips its entry events and replay and only retests its
            // conditions. toNextState then fires any exit-time transition those conditions queued.
            tree[current_state]();
            toNextState?.Invoke();
        }
    }
    void Start()
    {
        if (enable_on_awake)
            ApplyBuiltInMotion();
    }
    public void DrawRect(){}
    private void OnDrawGizmosSelected()
    {
        DrawRect();
    }
}

public class AnimatorMiniModel
{
}
