/*
 * Runs the in-game transition in which two cover halves slide together, bob on looping paths,
 * signal completion and slide away. TransitionInit tweens both halves to start positions derived
 * from the parent's position and the scale factor, then plays the game voice. When the left half
 * arrives, iTweenOncomplete starts both loops and calls ShowComplete half a second later.
 * HideTransition sends both halves away, and the object destroys itself when the left half's tween
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏里用的转场动画
/// </summary>
public class TransitionGame : TransitionBehaviour {

    //两个封套，左右合起来的
    public GameObject lanbetro;//左边的封套，包文字
    public GameObject txm;//右边的封套，包图片
    //外部用的方法，展示完成出现的动画
    public System.Action actionShowComplete;

    /// <summary>
    /// Advanced in PlayForeAnim and wrapped from 5 back to 1.
    /// </summary>
    private int foreIndex;//取值1到4
    private Vector3 lanbetroBeginPosition;//左边封套最开始的位置
    private Vector3 txmBeginPosition;//右边封套最开始的位置
    /// <summary>
    /// Set to 30 scaled units; each loop swings this far diagonally in both directions from its
    /// start point.
    /// </summary>
    private float offset;//循环移动的偏移距离

	//TransitionBehaviour 里会调用此方法
	protected override void TransitionInit(){
        //循环移动的偏移距离
        offset = 30 * ApplicationUtil.GetScaleFactor();
        // The left start is 100 unscaled units left of the parent; the right start is 200 right
        // and 46 up, both scaled. For example, a scale factor of 1 with the parent at (500, 300)
        // gives (400, 300) and (700, 346).
        Vector3 centerPosition = transform.parent.GetComponent<RectTransform> ().position;//获取转场动画所在的描点
        //程序员自己算的位置。配合动画，转场动画不在屏幕中间
        lanbetroBeginPosition = new Vector3(0f+centerPosition.x-100,0f+centerPosition.y,0);
        txmBeginPosition = new Vector3(200f*ApplicationUtil.GetScaleFactor()+centerPosition.x,46f*ApplicationUtil.GetScaleFactor()+centerPosition.y,0);
		iTweenUtil.MoveTo (lanbetro,gameObject,lanbetroBeginPosition,1.3f,0,"MoveLanbetroComplete",iTween.EaseType.linear,iTween.LoopType.none);
		iTweenUtil.MoveTo (txm,gameObject,txmBeginPosition,1.3f,0,"MoveTxmComplete",iTween.EaseType.linear,iTween.LoopType.none);
		foreIndex = 1;
		AudioHelper.PlayAudio (audioDub,"Loading/game");
	}
	/// <summary>
	/// Once the current animator has fully played state "1" (normalizedTime at least 1), "1" passes
	/// to the next animator and the current one is parked in "None".
	/// </summary>
	private void PlayForeAnim(Animator curAnimator,Animator nextAnimator){
		AnimatorStateInfo info = curAnimator.GetCurrentAnimatorStateInfo (0);//当前动画状态
		if (info.normalizedTime >= 1f) {
			if (info.IsName ("1")) {
                nextAnimator.Play("1");//改变第几个
                curAnimator.Play("None");
				foreIndex++;
				if (foreIndex > 4) {
					foreIndex = 1;
				}
			} 
		}
	}
	private void LoopLanbetro(){
		Hashtable ht = new Hashtable();
		List<Vector3> points = new List<Vector3>();
		// The path runs from the start point down-left by offset, back, up-right, and back again,
		// looping every 2.5 seconds. LoopTxm uses 3.5 seconds, so the two halves drift out of
		// step.
		points.Add(new Vector3(lanbetroBeginPosition.x,lanbetroBeginPosition.y,0));
		points.Add (new Vector3(lanbetroBeginPosition.x-offset, lanbetroBeginPosition.y-offset, 0));
		points.Add(new Vector3(lanbetroBeginPosition.x,lanbetroBeginPosition.y,0));
		points.Add (new Vector3(lanbetroBeginPosition.x+offset, lanbetroBeginPosition.y+offset, 0));
		points.Add(new Vector3(lanbetroBeginPosition.x,lanbetroBeginPosition.y,0));
		ht.Add("path",points.ToArray());
		ht.Add("easeType", iTween.EaseType.linear);
		ht.Add("time",2.5f);
		ht.Add("loopType", iTween.LoopType.loop);
		ht.Add("movetopath",true);
		iTween.MoveTo(lanbetro,ht);
	}
	private void LoopTxm(){
		Hashtable ht = new Hashtable();
		List<Vector3> points = new List<Vector3>();
		points.Add(new Vector3(txmBeginPosition.x,txmBeginPosition.y,0));
		points.Add (new Vector3(txmBeginPosition.x-offset, txmBeginPosition.y-offset, 0));
		points.Add(new Vector3(txmBeginPosition.x,txmBeginPosition.y,0));
		points.Add (new Vector3(txmBeginPosition.x+offset, txmBeginPosition.y+offset, 0));
		points.Add(new Vector3(txmBeginPosition.x,txmBeginPosition.y,0));
		ht.Add("path",points.ToArray());
		ht.Add("easeType", iTween.EaseType.linear);
		ht.Add("time",3.5f);
		ht.Add("loopType", iTween.LoopType.loop);
		ht.Add("movetopath",true);
		iTween.MoveTo(txm,ht);
    }
    //暂时没用
    private void MoveTxmComplete(){
    }
    private IEnumerator Wait() {
        yield return new WaitForSeconds(0.5f);
        ShowComplete();//调用的是TransitionBehaviour.ShowComplete函数
    }
    public override void HideTransition(){
		base.HideTransition ();
        // The exit targets are fixed scaled coordinates, not relative to the parent. Only the left
        // half's tween carries a completion name; the right half passes an empty one.
        iTweenUtil.MoveTo(lanbetro, gameObject, new Vector3(1611.5f*ApplicationUtil.GetScaleFactor(), -201f * ApplicationUtil.GetScaleFactor(),0), 0.75f, 0, "RemoveLanbetroComplete", iTween.EaseType.linear, iTween.LoopType.none);
		iTweenUtil.MoveTo(txm,gameObject,new Vector3(1713.5f*ApplicationUtil.GetScaleFactor(), 134f*ApplicationUtil.GetScaleFactor(),0),0.75f,0,"",iTween.EaseType.linear,iTween.LoopType.none);
	}
	private void iTweenOncomplete(string param){
		// The animStep check stops a second "MoveLanbetroComplete" from starting the loops and the Wait
		// coroutine again.
		if (param == "MoveLanbetroComplete" && animStep != 2) {
			animStep = 2;
			Debug.Log ("PlayAudio game");
			LoopLanbetro ();
			LoopTxm ();
            StartCoroutine(Wait());//调用的是Wait
        }
		// Destroying the object ends the transition once the left half has left.
		if (param == "RemoveLanbetroComplete") {
            Destroy (gameObject);
		}
	}
}
