/*
 * Turns a child of an AnimatorMini into a state by registering its Run action with the parent
 * under the object's name in Awake. Run fires entry events when the animator arrives from another
 * state, makes this state current and tests the ConditionLabel objects beneath it. Then, if no
 * immediate transition took over, it plays the DragonBones clip named by motion and stores that
 * clip's length as the animator's duration. RunIn calls Run again each time that duration passes,
 * which only retests the conditions.
 */
using System;
using UnityEngine;

public sealed class StateLabel : MonoBehaviour
{
    /// <summary>
    /// The clip played is named by this number's decimal text, so a motion of 3 plays clip "3".
    /// </summary>
    public int motion;
    public float time_scale = 1;
    /// <summary>
    /// true passes playTimes 0, which DragonBones repeats without end; false plays the clip once.
    /// </summary>
    public bool loop;
    private StateLabelInternal Internal;

    private void Awake()
    {
        Action Run;
        // The out parameter hands back the private Run method as a delegate, so only the parent
        // animator's tree can call it.
        Internal = new StateLabelInternal(this, out Run);

        // Without an AnimatorMini on the direct parent, the state is never registered.
        transform.parent.GetComponent<AnimatorMini>()?.AddState(gameObject.name, Run);
    }

    /// <summary>
    /// Replaces the entry events, whereas PlusEvent combines with them. Both kinds run only on
    /// entry from a different state.
    /// </summary>
    public void SetEvent(Action events)
    {
        Internal.events = events;
    }
    public void PlusEvent(Action events)
    {
        Internal.events += events;
    }
    private void OnDrawGizmosSelected()
    {
        transform.parent.GetComponent<AnimatorMini>()?.DrawRect();
    }

    sealed class StateLabelInternal
    {
        public Action events;
        private StateLabel m_serializedData;
        private ConditionLabel transition;

        internal StateLabelInternal(StateLabel serializedData, out Action run)
        {
            m_serializedData = serializedData;
            run = Run;
        }

        /// <summary>
        /// The parent is fetched on each call, so the label has to stay a direct child of its
        /// animator.
        /// </summary>
        void Run()
        {
            AnimatorMini animator = m_serializedData.transform.parent.GetComponent<AnimatorMini>();
            bool same = false;
            // same is true when RunIn reruns the current state or ChangeState targets the state
            // already playing. Entry events and replay are then skipped.
            if (animator.current_state == m_serializedData.gameObject.name)
            {
                same = true;
            }
            if (!same)
            {
                events?.Invoke();
            }

            // Dropping the previous toNextState first means only transitions queued by this run's
            // conditions can fire at the end of the clip.
            animator.toNextState = () => { };

            animator.current_state = m_serializedData.gameObject.name;
            FindConditions(animator);

            // A transition fired from FindConditions has already played the next state's clip, so
            // this state's clip plays only while it is still the current state.
            if (!same && animator.current_state == m_serializedData.gameObject.name)
            {
                animator.anim.animation.timeScale = m_serializedData.time_scale;
                animator.anim.animation.Play(m_serializedData.motion.ToString(), (m_serializedData.loop ? 0 : 1));

                // The _duration of the state just started becomes the span RunIn counts Progress
                // against.
                animator.duration = animator.anim.animation.GetState(m_serializedData.motion.ToString())._duration;

            }
        }

        void FindConditions(AnimatorMini animator)
        {
            // GetComponentsInChildren includes this object and its descendants but skips inactive
            // ones, so labels disabled for a "None" target are left out.
            foreach (var item in m_serializedData.transform.GetComponentsInChildren<ConditionLabel>())
            {
                // takeTransition is built for each label and runs only if GetCondition finds all
                // of that label's fields hold.
                Action takeTransition = null;
                takeTransition += () =>
                {
                    // The closure follows its own label, whichever label passed last.
                    if (item.next_tag != "None")
                    {
                        /// does the system wait until the anim is over?
                        if (item.HasExitTime)
                        {
                            // With exit time, each passing label overwrites toNextState, so when
                            // several pass, the last one tested is taken once the clip time runs
                            // out.
                            animator.toNextState = () =>
                            {
                                AnimatorMini animatorMini = m_serializedData.transform.parent.GetComponent<AnimatorMini>();
                                Debug.Log("+[Animator info], nextTag: " + item.next_tag);
                                animatorMini.ChangeState(item.next_tag);
                            };
                        }
                        else
                        {
                            // Without exit time, the switch happens at once inside this Run. The
                            // loop still goes on, so later labels of this state are tested and may
                            // switch again.
                            m_serializedData.transform.parent.GetComponent<AnimatorMini>().ChangeState(item.next_tag);
                        }
                    }
                };
                GetCondition(item, animator, takeTransition);
            }
        }
        /// <summary>
        /// The field's condition is an index into animator.parameters, and an index out of range throws.
        /// For float and integer, 0 tests equal, 1 parameter greater, 2 parameter less; for
        /// example, a parameter of 3 passes test 1 against 2. Float equality is exact, and bools
        /// compare only for equality.
        /// </summary>
        void GetCondition(ConditionLabel item, AnimatorMini animator, Action takeTransition)
        {
            // A label with no fields passes unconditionally, which makes an exit-time label a
            // plain end-of-clip transition.
            if (item.has_condition)
            {
                bool isok = false;
                for (int i = 0; i < item._fields.Count; i++)
                {
                    // The parameter's type code picks which pair of values is compared, and the
                    // field's own selection is the operator.
                    AnimatorMiniModelClass.ParametersField parameter = animator.parameters[item._fields[i].condition];

                    // A parameter type or operator code outside 0 to 2 leaves isok as it was:
                    // false on the first field, and true after a field that passed.
                    if (parameter.selection == 0)
                    {
                        switch (item._fields[i].selection)
                        {
                            case 0:
                                {
                                    if (parameter.float_value == item._fields[i].float_value)
                                    {
                                        transition = item;
                                        isok = true;
                                    }
                                    else
                                        isok = false;
                                }
                                break;
                            case 1:
                                {
                                    if (parameter.float_value > item._fields[i].float_value)
                                    {
                                        transition = item;
                                        isok = true;
                                    }
                                    else
                                        isok = false;
                                }
                                break;
                            case 2:
                                {
                                    if (parameter.float_value < item._fields[i].float_value)
                                    {
                                        transition = item;
                                        isok = true;
                                    }
                                    else
                                        isok = false;
                                }
                                break;
                        }
                    }
                    else if (parameter.selection == 1)
                    {
                        switch (item._fields[i].selection)
                        {
                            case 0:
                                {
                                    if (parameter.int_value == item._fields[i].int_value)
                                    {
                                        transition = item;
                                        isok = true;
                                    }
                                    else
                                        isok = false;
                                }
                                break;
                            case 1:
                                {
                                    if (parameter.int_value > item._fields[i].int_value)
                                    {
                                        transition = item;
                                        isok = true;
                                    }
                                    else
                                        isok = false;
                                }
                                break;
                            case 2:
                                {
                                    if (parameter.int_value < item._fields[i].int_value)
                                    {
                                        transition = item;
                                        isok = true;
                                    }
                                    else
                                        isok = false;
                                }
                                break;
                        }
                    }
                    else if (parameter.selection == 2)
                    {
                        if (parameter.bool_value == item._fields[i].bool_value)
                        {
                            transition = item;
                            isok = true;
                        }
                        else
                            isok = false;
                    }
                    // Every field has to hold: the first that fails ends the check.
                    if (!isok)
                        break;
                }
                if (isok)
                {
                    takeTransition();
                }
            }
            else
            {
                takeTransition();
            }
        }
    }
}
