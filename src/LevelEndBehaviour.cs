/*
 * Runs the end-of-level sequence. Start plays armature animation "1" with two audio clips. When
 * "1" completes, the handler loops "2" and turns on canClick, which Update checks before handling
 * a tap. A tap on the object named "fqfq" plays "3" and turns input off again. When "3" completes,
 * "4" plays and a coroutine loads the main scene one second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DragonBones;
using UnityEngine;
using Random = System.Random;

public class LevelEndBehaviour : MonoBehaviour {
  public GameObject       CanvasGameEnd;
  public AudioSource      audioEffect;
  public AudioSource      audioDub;
  /// <summary>
  /// Stays false until "1" finishes, and goes false again after the tap so a second tap cannot
  /// restart "3".
  /// </summary>
  private bool            canClick = false;
  public UnityArmatureComponent armatureLanbetro;

  void Start(){

    CanvasGameEnd.GetComponent<Canvas>().worldCamera = Camera.main;
    // Registered before Play so the COMPLETE event of "1" is caught.
    armatureLanbetro.AddEventListener(EventObject.COMPLETE, LanbetroEventHandler);

    armatureLanbetro.animation.Play ("1", -1);
    PlayAudio (audioEffect, "Level/level_end_1");
    PlayAudio (audioDub, "Level/level_end");
  }

  void LanbetroEventHandler (string type, EventObject eventObject) {
    if (eventObject.animationState.name == "1"){
      // A play count of 0 loops "2" with no end, so it never raises COMPLETE; the handler only
      // reacts to "1" and "3".
      armatureLanbetro.animation.Play ("2", 0);
      canClick = true;
    } else if (eventObject.animationState.name == "3"){
      armatureLanbetro.animation.Play ("4", -1);
      StartCoroutine (ChangeScene ());
    }
  }

  IEnumerator ChangeScene(){
  
    yield return new WaitForSeconds (1);
    LevelSceneHelper.GoMainScene ();
  }

  void Update () {

    if (Input.GetMouseButtonDown (0)) {
      if (!canClick) {
        return;
      }
      Vector2 wp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
      // A zero direction makes the ray a point test that returns the collider under the tap.
      RaycastHit2D hit = Physics2D.Raycast (wp, Vector2.zero);
      if (hit.collider != null) {
        if (hit.transform.name == "fqfq") {
          armatureLanbetro.animation.Play ("3", -1);
          PlayAudio (audioEffect, "Level/level_end_3");
          canClick = false;
        }
      }
    }
  }

  public void PlayAudio(AudioSource audioSource, string audioPath, Action callback = null)
  {
    // Stopping first means the new clip replaces whatever was playing; any callback is timed by
    // the clip's length.
    audioSource.Stop ();
    audioSource.clip = Resources.Load<AudioClip> ("Audios/" + audioPath);
    audioSource.Play ();

    if (callback != null){
      StartCoroutine (AudioEffectCallback (audioSource.clip.length, callback));
    }
  }

  IEnumerator AudioEffectCallback(float time, Action callback)
  {
    yield return new WaitForSeconds(time);
    callback();
  }


}
