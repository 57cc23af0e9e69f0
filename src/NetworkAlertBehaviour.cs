/*
 * Backs a self-contained alert prefab that GameManager instantiates per alert. ShowAlert fills the
 * text, plays a sound and optionally shows a "don't remind" toggle whose state is stored in
 * PlayerPrefs under the given key. Confirming hides the alert, runs the callback and destroys the
 * object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NetworkAlertBehaviour : MonoBehaviour
{
    public GameObject btnNoAlertSetting;
    public GameObject noAlertSelected;
    public AudioSource audioSource;
    public Text textTitle;
    public Text textMsg;
    public Text textConfirm;
    private bool isShowMsgBox;
    public bool IsShowMsgBox
    {
        get { return isShowMsgBox; }
    }

    private Action confirmAciton;
    private string settingKey;
    private string audioPath;

    void Awake()
    {
        isShowMsgBox = false;
    }

    void Start()
    {
       

    }
    public void ShowAlert(string msg, string alertSettingKey = null, Action actionConfirm = null,string audio = null, TextAnchor textAlign = TextAnchor.MiddleCenter,string confirmTitle =null,string title = null)
    {
        textMsg.text = msg;
        if (!string.IsNullOrEmpty(title))
        {
            textTitle.text = title;
        }
        else
        {
            textTitle.text = "提示";
        }
        audioPath = audio;
        // Defaults to the "Common/network" clip when no path is given.
        if (string.IsNullOrEmpty(audioPath))
        {
            audioPath = "Common/network";
        }
        isShowMsgBox = true;
        textMsg.alignment = textAlign;
        this.confirmAciton = actionConfirm;
        // Without a title the prefab's own button label stays unchanged.
        if (!string.IsNullOrEmpty(confirmTitle))
        {
            //设置确定按钮文字
            textConfirm.text = confirmTitle;
        }
        settingKey = alertSettingKey;
        // With a key, the toggle starts selected and the key is written as 1 on every show;
        // without a key, the toggle is hidden.
        if (!string.IsNullOrEmpty(settingKey))
        {
            btnNoAlertSetting.SetActive(true);
            noAlertSelected.SetActive(true);
            PlayerPrefs.SetInt(settingKey, 1);
        }
        else 
		{
            btnNoAlertSetting.SetActive(false);
        }
        AudioHelper.PlayAudio(audioSource, audioPath, null);
    }
    public void ClickNoAlert()
    {
        // Flips the stored value between 1 and 0 and mirrors it in the check mark.
        int settingVaue = PlayerPrefs.GetInt(settingKey);
        Debug.Log("ClickNoAlert settingVaue=" + settingVaue);
        if (settingVaue == 1)
        {
            PlayerPrefs.SetInt(settingKey, 0);
            noAlertSelected.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt(settingKey, 1);
            noAlertSelected.SetActive(true);
        }
    }
    public void OnClickConfirm()
    {
        // Deactivating first hides the object from GameObject.Find, so a callback can open a new
        // alert past GameManager's guard; Destroy then removes this one.
        this.gameObject.SetActive(false);
        isShowMsgBox = false;
        if (this.confirmAciton != null)
        {
            this.confirmAciton.Invoke();
        }
        Destroy(this.gameObject);

    }



}
