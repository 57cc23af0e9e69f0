/*
 * Plays a scene-change animation through an Animator whose current state is polled every update,
 * and starts its hide phase on request.
 */
using DragonBonesDORSAVIK;
using UnityEngine;

public class TransitionEnglish : TransitionBehaviour
{
    Animator animator;

    protected override void TransitionInit()
    {
        animator = this.gameObject.GetComponent<Animator>();
    }

    protected override void UpdateTransition()
    {
        AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
        // normalizedTime stays at 1 or above on later frames while a state holds, so animStep lets
        // each step run once. "1" sets animId to 2, "2" loads TransitionScene and reports the
        // transition as shown, and "3" reports it as hidden.
        if (state.normalizedTime >= 1.0f)
        {
            if (state.IsName("1"))
            {
                if (this.animStep != 1)
                {
                    this.animStep = 1;

                    animator.SetInteger("animId", 2);
                }

            }
            else if (state.IsName("2"))
            {
                if (this.animStep != 2)
                {
                    this.animStep = 2;

                    animator.SetInteger("animId", 0);

                    UnityEngine.SceneManagement.SceneManager.LoadScene("TransitionScene");
                    FinishShowTransition();
                }
            }
            else if (state.IsName("3"))
            {
                if (this.animStep != 3)
                {
                    this.animStep = 3;

                    animator.SetInteger("animId", 0);
                    FinishHideTransition();
                }
            }
        }
    }


    public override void HideTransition()
    {
        base.HideTransition();
        // Sends the Animator to state "3" through animId; the polling above catches the end of
        // that state.
        animator.SetInteger("animId", 3);
    }

}
