/*
 * Drives a spinner panel with a title line. Showing and hiding toggle the panel object and a flag
 * that GameManager.HavePopupCanvas reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBehaviour : MonoBehaviour
{
    public Text textTitle;
    public GameObject goLoading;
    private bool isShowLoading;
    public bool IsShowLoading
    {
        get { return isShowLoading; }
    }
    void Awake()
    {
        isShowLoading = false;
    }

    public void ShowLoading(string title)
    {
        textTitle.text = title;
        this.gameObject.SetActive(true);
        isShowLoading = true;
    }
    public void HideLoading()
    {
        this.gameObject.SetActive(false);
        isShowLoading = false;
    }



    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.activeInHierarchy)
        {
            // Negative z rotation turns the icon clockwise at 200 degrees per second, scaled by
            // frame time.
            goLoading.transform.Rotate(0, 0, -200 * Time.deltaTime);
        }
    }

    public void OnClickCancel()
	{
        // Cancelling only hides the panel; no callback exists in this class.
        this.HideLoading();
	}
}
