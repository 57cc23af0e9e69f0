/*
 * Runs the lesson transition with one animator that UpdateTransition polls. After state "2"
 * finishes, objects named TransitionLesson, TransitionWrite or TransitionPractise play their voice
 * clip and call ShowComplete 0.75 seconds later. After state "3" finishes, the hide stage is
 * completed.
 */
using UnityEngine;
using System;

/// <summary>
/// 知识点开始页  里面用的转场动画
/// </summary>
public class TransitionLesson : TransitionBehaviour {

	private Animator animator;
	//获得组件
	protected override void TransitionInit(){
		animator = gameObject.transform.Find("transitionAnim").GetComponent<Animator>();
		animator.Play ("1");
	}
	protected override void UpdateTransition(){
		AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);//0层，基础层
		if (info.normalizedTime >= 1f) {//1f是动画播完
			if (info.IsName ("2")) {
				// UpdateTransition sees a finished state on every frame, so the animStep checks
				// keep each step to a single run.
				if (animStep != 2) {
					animStep = 2;
					string name = gameObject.name;//获得游戏对象的名字
					string audioName = "";
					bool hasLoadScene =false;
					// Any other object name plays no audio and never calls ShowComplete.
					if(name == "TransitionLesson"){
						audioName = "lesson";
						hasLoadScene = true;
					}else if (name == "TransitionWrite"){
						audioName = "write";
						hasLoadScene = true;
					}else if (name == "TransitionPractise") {
						audioName = "practise";
						hasLoadScene = true;
					}
					if (!String.IsNullOrEmpty (audioName)) {
						AudioHelper.PlayAudio (audioDub,"Loading/" + audioName);
					}
					if(hasLoadScene){
						GameManager.Instance.WaitAction(0.75f,()=>{
							ShowComplete ();
						});
					}
				}
			} else {
				if(info.IsName ("3") && animStep != 3){
					animStep = 3;
					FinishHideTransition ();
				}
			}
		}
	}
	public override void HideTransition(){
		base.HideTransition ();
		animator.Play ("3");
	}
}
