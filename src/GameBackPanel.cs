/*
 * Handles the three buttons of the pause panel opened by the back button. Each button restores
 * Time.timeScale to 1 and destroys the panel, then returns through the back action, restarts
 * through the reset action, or resumes video playback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameBackPanel : MonoBehaviour
{

    public  Action ActionBack;
    public  Action ActionReset;
    public  AudioSource audioDub = null;

    public void ClickReturn()
    {
        Time.timeScale = 1;
        UnityEngine.GameObject.Destroy(gameObject);
        if (ActionBack != null)
        {
            GameManager.Instance.HideBtnBack();
            ActionBack();
        }
    }
    public void ClickReset()
    {
        Time.timeScale = 1;
        
        UnityEngine.GameObject.Destroy(gameObject);
        if (ActionReset!=null) {
            ActionReset();
        }
    }
    public void ClickContinue()
    {
        Time.timeScale = 1;
        Messenger.Broadcast(MsgConst.ResetVideo);
        UnityEngine.GameObject.Destroy(gameObject);
    }

    void Start (){
        AudioHelper.PlayAudio(audioDub, "Common/return", null);
	}
}
