/*
 * Runs the math loading transition as a DragonBones sequence. "1" plays in, then "2" loops while
 * loading; its first loop loads TransitionScene and reports the show as finished. HideTransition
 * plays "3", whose completion reports the hide as finished.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DragonBonesDORSAVIK;
using System;

public class TransitionMath : TransitionBehaviour
{
    private UnityArmatureComponent armatureAnim;

    protected override void TransitionInit()
    {
        armatureAnim = gameObject.transform.Find("transitionAnim").GetComponent<UnityArmatureComponent>();
        armatureAnim.AddEventListener("complete", EventAnim);
        armatureAnim.AddEventListener("loopComplete", EventAnim);
        armatureAnim.animation.Play("1", -1);
    }

    //动画事件响应
    private void EventAnim(string type, EventObject eventObject)
    {
        string animName = eventObject.animationState.name;
        if (type == "complete")
        {
            //动画播完动画
            if (animName.Equals("1"))
            {
                animStep = 1;
                // A play count of 0 makes "2" loop until HideTransition replaces it with "3".
                armatureAnim.animation.Play("2", 0);
            }
            else if (animName.Equals("3"))
            {
                animStep = 3;
                FinishHideTransition();//执行callback通知
            }
        }
        else if (type == "loopComplete")
        {
            //动画播完一轮
            if (animName.Equals("2") && animStep !=2)
            {
                animStep = 2;
                SceneManager.LoadScene("TransitionScene");
                FinishShowTransition();//执行callback通知
            }
        }
    }

    /// <summary>
    /// 隐藏动画
    /// </summary>
    public override void HideTransition()
    {
        base.HideTransition();
        armatureAnim.animation.Play("3", -1);
    }
}
