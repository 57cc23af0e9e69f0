/*
 * Slides a cover image into place and plays an inner animator. When the slide ends it loads
 * TransitionScene and finishes the show stage. HideTransition plays the exit animation and slides
 * the cover off, finishing the hide stage when that tween reports back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Transition1: TransitionBehaviour {
	//里面的动画
    private Animator animator;
	//封套图片
    private GameObject imgTransition;
	//TransitionBehaviour 里会调用此方法
	protected override void TransitionInit(){
		animator = gameObject.transform.Find("transitionAnim").GetComponent<Animator> ();
		imgTransition = gameObject.transform.Find ("imgTransition").gameObject;
		StartCoroutine (ShowTransition ());
	}
	IEnumerator ShowTransition(){
		float time = 1.0f;
		// The cover tweens to z 0 at the object's own x and y over one second, and its completion
		// is reported under the name ShowImgTransition.
		iTweenUtil.MoveTo (imgTransition,gameObject,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,0),time,0,"ShowImgTransition",iTween.EaseType.easeInOutCubic,iTween.LoopType.none);//上升0
        // With time at 1.0 the inner animation starts about a quarter of the way into the cover's
        // slide.
        yield return new WaitForSeconds(time-0.76f);//协程等0.24秒
		animator.Play ("1");//放空动画
	}
    /// <summary>
    /// Called by iTweenUtil with the name given to MoveTo, so these strings must match the ones
    /// passed in ShowTransition and HideTransition.
    /// </summary>
    private void iTweenOncomplete(string strParams) {
        if (strParams == "ShowImgTransition") {
            // SceneManager.LoadScene takes effect on a later frame, so FinishShowTransition still
            // runs in the current scene.
            animStep = 2;
            SceneManager.LoadScene("TransitionScene");
            FinishShowTransition();
        }
        if (strParams == "RemoveImg") {
            animStep = 3;
            FinishHideTransition();
        }	
    }
	public override void HideTransition(){
		base.HideTransition ();
		animator.Play ("3");//播动画
        // The cover drops 1320 units below the object in 0.8 seconds; its completion, named
        // RemoveImg, finishes the hide stage.
        iTweenUtil.MoveTo(imgTransition, gameObject, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1320, 0), 0.8f, 0, "RemoveImg", iTween.EaseType.linear, iTween.LoopType.none);//移走
	}
}
