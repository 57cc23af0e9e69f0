/*
 * Builds the recommendation carousel of four other apps and animates it as the user scrolls. Start
 * finds container2 to container5 and loads a MoreAnima prefab for each app number from 1 to 5,
 * except the one matching the running AppConst.AppId. Each prefab is parented into a container;
 * the second slot is enlarged and plays its intro, while the rest loop an idle animation.
 * IndexChange, raised through Messenger, replays a slot's intro with its effect and voice audio.
 * The ScrollRect listener rescales neighbouring slots between 0.6 and 1 as the horizontal position
 * changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DORSAVIK;
using DragonBonesDORSAVIK;


/// <summary>
/// 新版本精简推荐背景页
/// </summary>
public class AppRecommend : MonoBehaviour {

	/// <summary>
	/// Rebuilt in Start from the scene objects named container2 to container5; slot k's prefab is
	/// parented under containers[k].
	/// </summary>
	public List<GameObject> containers;
	/// <summary>
	/// Start first fills it with the four container objects so indices 0 to 3 exist, then
	/// overwrites each with an instantiated MoreAnima prefab.
	/// </summary>
	public List<GameObject> moreAnimas;
	/// <summary>
	/// Indices 0 to 3 end up holding the armature on each slot prefab's second child, whose
	/// COMPLETE events go to the U1 to U4 handlers.
	/// </summary>
	public List<UnityArmatureComponent> moreAnimaDBs;

	public AudioSource audioDub;
	public AudioSource audioEffect;

	private Vector3 originPosition;
	private Vector3 offset;
	private bool isTouched;
	private GameObject touchObject;

	private GameObject containerObj;

	private bool isStart;
	private int clooseTag;
	public ScrollRect rect;

	bool playerIng1;
	bool playerIng2;
	bool playerIng3;
	bool playerIng4;

	// Use this for initialization
	void Start () {
		// Removed again in OnDestroy so a destroyed page no longer receives IndexChange messages.
		Messenger<int>.AddListener("IndexChange", IndexChange);
		isStart = true;
		containers = new List<GameObject>();
		moreAnimas = new List<GameObject>();
		AppRecommendHelper.InitAppInstallStatus();
		// i runs 2 to 5, giving exactly four slots, one per app shown.
		for (int i = 2; i < 6; i++) {
			containers.Add (GameObject.Find ("container"+i));
			moreAnimas.Add (GameObject.Find ("container"+i));
			moreAnimaDBs.Add (new UnityArmatureComponent ());
		}
		// An empty BackScene makes the details page's back button return to the AppRecommend
		// scene.
		AppRecommendHelper.BackScene = string.Empty;
		containerObj = GameObject.Find ("container");

		RecommendResService.getInstance().RequestResList();

		// exceptType is the MoreAnima prefab number of the running app, so its own entry is
		// skipped; unknown ids keep 1. For example, AppId "english" gives 3, so prefabs 1, 2, 4
		// and 5 fill slots 0 to 3.
		int exceptType = 1;
		if(AppConst.AppId == "pinyin"){
			exceptType = 4;
		}else if(AppConst.AppId == "english"){
			exceptType = 3;
		}else if(AppConst.AppId == "leyuan"){
			exceptType = 5;
		}else if(AppConst.AppId == "shizi"){
			exceptType = 1;
		}else if(AppConst.AppId == "shuxue"){
			exceptType = 2;
		}

        //跳过当前应用
        int k = 0;
        // k counts filled slots separately from i, so skipping one prefab leaves no gap in the
        // four slots.
        for (int i = 1; i < 6; i++) {
			if (i != exceptType) {
                GameObject animaPrefab = Resources.Load<GameObject>("Prefabs/MoreAnima" + i);
				moreAnimas[k] = GameObject.Instantiate(animaPrefab);
				// The armature is taken from the prefab's second child, so the prefabs must keep
				// it at child index 1.
				moreAnimaDBs[k] = moreAnimas [k].transform.GetChild (1).GetComponent<UnityArmatureComponent>();
				// Each slot gets its own COMPLETE handler so that slot's playerIng flag is the one
				// cleared.
				if (k == 0) {
					moreAnimaDBs [k].AddEventListener (EventObject.COMPLETE, U1guiDBAnimationEventHandler);	
				} else if (k == 1) {
					moreAnimaDBs [k].AddEventListener (EventObject.COMPLETE, U2guiDBAnimationEventHandler);	
				} else if (k == 2) {
					moreAnimaDBs [k].AddEventListener (EventObject.COMPLETE, U3guiDBAnimationEventHandler);	
				} else if (k == 3) {
					moreAnimaDBs [k].AddEventListener (EventObject.COMPLETE, U4guiDBAnimationEventHandler);	
				}
				RectTransform rectTransform = moreAnimas [k].GetComponent<RectTransform> ();
				// After reparenting, zeroing anchoredPosition3D centres the prefab on its
				// container's anchor.
				rectTransform.transform.parent = containers [k].transform;
				rectTransform.anchoredPosition3D = new Vector3 (0, 0, 0);
				// Slot 1 starts as the focused one at full scale, playing "1" once with its effect
				// sound; the others shrink to 0.6 and play "2" with a play count of 0, which
				// DragonBones treats as looping forever.
				if (k == 1) {
					rectTransform.localScale = new Vector3 (1, 1, 1);
					moreAnimaDBs [k].animation.Play ("1",1);
					PlayAudioEffect (k);
				} else {
					rectTransform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
					moreAnimaDBs [k].animation.Play ("2",0);
				}
				k++;
			}
		}
		playerIng1 = false;
		playerIng2 = true;
		playerIng3 = false;
		playerIng4 = false;

		rect.onValueChanged.AddListener (OnValueChange);
	}

	private void OnDestroy() {
		Messenger<int>.RemoveListener("IndexChange", IndexChange);
	}
		
	/// <summary>
	/// Indices 0 to 3 replay the intro "1" once; its completion handler then returns the slot to
	/// the looping "2".
	/// </summary>
	void IndexChange(int index){
		if (index == 0) {
			moreAnimaDBs[index].animation.Play("1",1);
		} else if (index == 1) {
			moreAnimaDBs[index].animation.Play("1",1);
		} else if (index == 2) {
			moreAnimaDBs[index].animation.Play("1",1);
		} else if (index == 3) {
			moreAnimaDBs[index].animation.Play("1",1);
		}
		PlayAudioEffect (index);
		PlayAudio (index);
	}
	/// <summary>
	/// The voice clip is chosen from the AppRecommendListButClick type on the slot prefab; an
	/// unmatched type leaves the path empty and nothing plays.
	/// </summary>
	private void PlayAudio(int index) {
		AppRecommendType type = moreAnimas[index].GetComponent<AppRecommendListButClick>().appRecommendType;
		string audioPath = string.Empty;
		switch (type) {
		case AppRecommendType.Chinese:
			audioPath = "app_chinese";
			break;
		case AppRecommendType.English:
			audioPath = "app_english";
			break;
		case AppRecommendType.Math:
			audioPath = "app_math";
			break;
		case AppRecommendType.Paradise:
			audioPath = "app_paradise";
			break;
		case AppRecommendType.Spell:
			audioPath = "app_spell";
			break;
		}
		if (!string.IsNullOrEmpty(audioPath)) {
			AudioHelper.PlayAudio(audioDub, audioPath);
		}
	}
	/// <summary>
	/// Same lookup as PlayAudio, but it picks the effect clips and plays them on audioEffect.
	/// </summary>
	private void PlayAudioEffect(int index) {
		AppRecommendType type = moreAnimas[index].GetComponent<AppRecommendListButClick>().appRecommendType;
		string audioPath = string.Empty;
		switch (type) {
		case AppRecommendType.Chinese:
			audioPath = "effect_chinese";
			break;
		case AppRecommendType.English:
			audioPath = "effect_english";
			break;
		case AppRecommendType.Math:
			audioPath = "effect_math";
			break;
		case AppRecommendType.Paradise:
			audioPath = "effect_paradise";
			break;
		case AppRecommendType.Spell:
			audioPath = "effect_spell";
			break;
		}
		if (!string.IsNullOrEmpty(audioPath)) {
			AudioHelper.PlayAudio(audioEffect, audioPath);
		}
	}
	/// <summary>
	/// Only completion of the one-shot "1" animation switches the slot back to the looping "2";
	/// completions of other animations are ignored.
	/// </summary>
	void U1guiDBAnimationEventHandler(string type, EventObject eventObject) {
		if(type == EventObject.COMPLETE && eventObject.animationState.name == "1") {
			eventObject.armature.animation.Play ("2", 0);
			playerIng1 = false;
		} 
	}
	void U2guiDBAnimationEventHandler(string type, EventObject eventObject) {
		if(type == EventObject.COMPLETE && eventObject.animationState.name == "1") {
			eventObject.armature.animation.Play ("2", 0);
			playerIng2 = false;
		} 
	}
	void U3guiDBAnimationEventHandler(string type, EventObject eventObject) {
		if(type == EventObject.COMPLETE && eventObject.animationState.name == "1") {
			eventObject.armature.animation.Play ("2", 0);
			playerIng3 = false;
		} 
	}
	void U4guiDBAnimationEventHandler(string type, EventObject eventObject) {
		if(type == EventObject.COMPLETE && eventObject.animationState.name == "1") {
			eventObject.armature.animation.Play ("2", 0);
			playerIng4 = false;
		} 
	}
	/// <summary>
	/// The scroll range is split into thirds, each between two adjacent slots, and within a third
	/// the left slot shrinks from 1 to 0.6 while the right grows from 0.6 to 1. The factor 3.003003
	/// (about 1/0.333) stretches a third to 0 to 1 before scaling by 0.4. For example, at x 0.5 the
	/// step is (0.5-0.333)*3.003*0.4 ≈ 0.2, so slots 1 and 2 are both 0.8.
	/// </summary>
	private void OnValueChange(Vector2 pos) {

		// Positions at the ends, at exactly 0.333 or 0.666, or at 0.999 and above fall through
		// every branch and leave the scales unchanged.
		if (pos.x > 0 && pos.x < 1) {
			if (pos.x < 0.333) {
				RectTransform rectTransform0 = moreAnimas [0].GetComponent<RectTransform> ();
				RectTransform rectTransform1 = moreAnimas [1].GetComponent<RectTransform> ();
				rectTransform0.localScale = new Vector3 (1 - pos.x*3.003003f*0.4f,1 - pos.x*3.003003f*0.4f,1 - pos.x*3.003003f*0.4f);
				rectTransform1.localScale = new Vector3 (0.6f + pos.x*3.003003f*0.4f,0.6f + pos.x*3.003003f*0.4f,0.6f + pos.x*3.003003f*0.4f);
			}  else if(pos.x > 0.333 && pos.x < 0.666) {
				RectTransform rectTransform1 = moreAnimas [1].GetComponent<RectTransform> ();
				RectTransform rectTransform2 = moreAnimas [2].GetComponent<RectTransform> ();
				rectTransform1.localScale = new Vector3 (1 - (pos.x-0.333f)*3.003003f*0.4f,1 - (pos.x-0.333f)*3.003003f*0.4f,1 - (pos.x-0.333f)*3.003003f*0.4f);
				rectTransform2.localScale = new Vector3 (0.6f + (pos.x-0.333f)*3.003003f*0.4f,0.6f + (pos.x-0.333f)*3.003003f*0.4f,0.6f + (pos.x-0.333f)*3.003003f*0.4f);
			} else if(pos.x > 0.666 && pos.x < 0.999) {
				RectTransform rectTransform2 = moreAnimas [2].GetComponent<RectTransform> ();
				RectTransform rectTransform3 = moreAnimas [3].GetComponent<RectTransform> ();
				rectTransform2.localScale = new Vector3 (1 - (pos.x-0.666f)*3.003003f*0.4f,1 - (pos.x-0.666f)*3.003003f*0.4f,1 - (pos.x-0.666f)*3.003003f*0.4f);
				rectTransform3.localScale = new Vector3 (0.6f + (pos.x-0.666f)*3.003003f*0.4f,0.6f + (pos.x-0.666f)*3.003003f*0.4f,0.6f + (pos.x-0.666f)*3.003003f*0.4f);
			} 
		}
	}
	/// <summary>
	/// Resets the selected level id to 0 before returning to SchoolScene.
	/// </summary>
	public void ClickBack() {
		AppRecommendHelper.LevelId = 0;
		SceneManager.LoadScene("SchoolScene");
	}
}
