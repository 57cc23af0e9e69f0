/*
 * Shows a panel in either spinner mode or fill-bar mode, chosen per ShowPanel call. The Cancel
 * button broadcasts MsgConst.StopLevelQueue through Messenger before closing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ProgressUI : MonoBehaviour
{
    public Text textTitle;
    public Text textMsg;
    public GameObject goProgressBarBg;
    public Image imgProgressBar;
    public GameObject goLoading;
    private bool isShowProgress;
    public bool IsShowProgress
    {
        get { return isShowProgress; }
    }
    void Awake()
    {
        isShowProgress = false;
    }
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Stays set after closing; Update reads it only while the panel is active.
    /// </summary>
    bool showLoading;

    public void ShowPanel(string title, string msg, bool isloading)
    {
        showLoading = isloading;
        textTitle.text = title;
        textMsg.text = msg;
        gameObject.SetActive(true);
        if (showLoading)
        {
            goProgressBarBg.SetActive(false);
            goLoading.SetActive(true);
        }
        else
        {
            goProgressBarBg.SetActive(true);
            goLoading.SetActive(false);
        }

        isShowProgress = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.activeInHierarchy)
        {
            if (showLoading)
            {
                // Positive z spins counter-clockwise, opposite to LoadingBehaviour's spinner.
                goLoading.transform.Rotate(0, 0, 200 * Time.deltaTime);
            }
        }
    }
    public void UpdateProgress(float progress)
    {
        // The fill is not reset by ShowPanel, so a new panel starts at the last value; for
        // example, 0.5 fills half.
        imgProgressBar.fillAmount = progress;
    }
    public void ClickBtnCancel()
    {
        // Listeners are told to stop before the panel closes.
        Messenger.Broadcast(MsgConst.StopLevelQueue);
        CloseProgress();
    }
    public void CloseProgress()
    {
        gameObject.SetActive(false);
        isShowProgress = false;
    }


}
