/*
 * Drives one reused dialog panel in three layouts: a single-button message, a two-button confirm
 * box and a QR-code confirm box built on top of the confirm layout. Each Show call resets which
 * buttons are active, the text, alignment and titles, and stores the callbacks that the click
 * handlers run after hiding. IsShowMsgBox mirrors visibility for GameManager.HavePopupCanvas.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MessageBoxBehaviour : MonoBehaviour
{
    public Text textTitle;
    public Text textMsg;
    public GameObject btnCancel;
    public GameObject btnConfirm;
    public GameObject btnCancel2;
    public GameObject qrcodeImage;
    private bool isShowMsgBox;
    public bool IsShowMsgBox
    {
        get { return isShowMsgBox; }
    }
    /// <summary>
    /// Not cleared by ShowMsgBox, but that layout hides the confirm button, so a stale action
    /// cannot be clicked there.
    /// </summary>
    private Action confirmAciton;
    private Action cancelAction;
    void Awake()
    {
        isShowMsgBox = false;
    }

    public void ShowErr(string msg , string errorMsg)
    {
        // Shows only msg.
        ShowMsgBox(msg);
    }
    public void ShowMsgBox(string msg, Action actionCancel = null, TextAnchor textAlign = TextAnchor.MiddleCenter, string cancelTitle = null, string title = null)
    {
        // An empty message leaves the panel and its flag unchanged, and the given callback is
        // never invoked.
        if (string.IsNullOrEmpty(msg))
        {
            Debug.Log("ShowMsgBox(string msg):msg is empty");
            return;
        }
        this.gameObject.SetActive(true);
        textMsg.text = msg;
        isShowMsgBox = true;
        btnCancel.SetActive(true);
        btnConfirm.SetActive(false);
        btnCancel2.SetActive(false);
        qrcodeImage.SetActive(false);
        this.cancelAction = actionCancel;
        textMsg.alignment = textAlign;
        // Font size is reset each time because ShowQrcodeBox lowers it on the same shared text.
        textMsg.fontSize = 25;
        if (!string.IsNullOrEmpty(cancelTitle))
        {
            btnCancel.transform.Find("Text").GetComponent<Text>().text = cancelTitle;
        }
        else
        {
            btnCancel.transform.Find("Text").GetComponent<Text>().text = "确定";
        }
        if (!string.IsNullOrEmpty(title))
        {
            textTitle.text = title;
        }
        else
        {
            textTitle.text = "提示";
        }
    }

    /// <summary>
    /// 弹出带确认取消的提示框
    /// </summary>
    /// <param name="msg">提示内容</param>
    /// <param name="actionConfirm">确认回调方法</param>
    /// <param name="actionCancel">取消回调方法</param>
    /// <param name="textAlign">提示内容对齐方式</param>
    /// <param name="leftButtonTitle">左侧按钮名称</param>
    /// <param name="rightButtonTitle">右侧按钮名称</param>
    /// <param name="title">可选,提示框的标题</param>
    public void ShowConfirmBox(string msg, Action actionConfirm = null,Action actionCancel = null, TextAnchor textAlign = TextAnchor.MiddleCenter,string leftButtonTitle = null,string rightButtonTitle = null, string title = null)
    {
        if (string.IsNullOrEmpty(msg))
        {
            Debug.Log("ShowConfirmBox(string msg):msg is empty");
            return;
        }
        this.gameObject.SetActive(true);
        textMsg.text = msg;
        isShowMsgBox = true;
        btnCancel.SetActive(false);
        qrcodeImage.SetActive(false);
        btnConfirm.SetActive(true);
        btnCancel2.SetActive(true);
        this.confirmAciton = actionConfirm;
        this.cancelAction = actionCancel;
        textMsg.alignment = textAlign;
        textMsg.fontSize = 25;

        // A width stays 0 when the default label is used, so default-labelled buttons end up at
        // the 140 minimum below.
        float leftButtonWidth = 0.0f;
        float rightButtonWidth = 0.0f;

        if (!string.IsNullOrEmpty(leftButtonTitle))
        {
            Text confirmText = btnConfirm.transform.Find("Text").GetComponent<Text>();
            confirmText.text = leftButtonTitle;
            leftButtonWidth = confirmText.preferredWidth + 80;
        }
        else
        {
            btnConfirm.transform.Find("Text").GetComponent<Text>().text = "确定";
        }
        if (!string.IsNullOrEmpty(rightButtonTitle))
        {
            Text cancelText = btnCancel2.transform.Find("Text").GetComponent<Text>();
            cancelText.text = rightButtonTitle;
            rightButtonWidth = cancelText.preferredWidth + 80;
        }
        else
        {
            btnCancel2.transform.Find("Text").GetComponent<Text>().text = "取消";
        }
        // Example: a left label 40 wide gives 120, clamped to 140; a right label 100 wide gives
        // 180; equalising then sets both to 180.
        if (leftButtonWidth < 140)
        {
            leftButtonWidth = 140;
        }
        if (rightButtonWidth < 140)
        {
            rightButtonWidth = 140;
        }
        // Both buttons take the larger width, so the pair always renders at equal size with height
        // 70.
        if (leftButtonWidth > rightButtonWidth)
        {
            rightButtonWidth = leftButtonWidth;
        }
        if (rightButtonWidth > leftButtonWidth)
        {
            leftButtonWidth = rightButtonWidth;
        }

        btnConfirm.GetComponent<RectTransform>().sizeDelta = new Vector2(leftButtonWidth, 70);
        btnCancel2.GetComponent<RectTransform>().sizeDelta = new Vector2(rightButtonWidth, 70);

        if (!string.IsNullOrEmpty(title))
        {
            textTitle.text = title;
        }
        else
        {
            textTitle.text = "提示";
        }
      
    }
    /// <summary>
    /// The panel hides before the callback runs, so a callback that opens another box on this same
    /// panel is not undone.
    /// </summary>
    public void OnClickCancel()
    {
        this.gameObject.SetActive(false);
        isShowMsgBox = false;
        if (this.cancelAction != null)
        {
            this.cancelAction.Invoke();
        }
    }
    public void OnClickConfirm()
    {
        this.gameObject.SetActive(false);
        isShowMsgBox = false;
        if (this.confirmAciton != null)
        {
            this.confirmAciton.Invoke();
        }
    }
    public void HideMsgBox()
    {
        // Hides without invoking either stored callback.
        this.gameObject.SetActive(false);
        isShowMsgBox = false;
    }
    /// <summary>
    /// 预加载二维码图片
    /// </summary>
    /// <param name="imageUrl">图片url</param>
    /// <param name="loadImageCallBack">加载成功失败的回调</param>
    public void loadQrcodeImage(string imageUrl,Action<bool> loadImageCallBack)
    {
        // Only starts loading into the QR Image; ShowQrcodeBox does not wait for the result, which
        // is reported through loadImageCallBack.
        AsyncImageBehaviour.GetInstance().SetImage(imageUrl, qrcodeImage.GetComponent<Image>(), null, loadImageCallBack);
    }
    /// <summary>
    /// 显示二维码弹框
    /// </summary>
    /// <param name="actionConfirm">点击验证支付按钮回调方法</param>
    public void ShowQrcodeBox(Action actionConfirm)
    {
        // Order matters: ShowConfirmBox sets the font size to 25 and hides the QR image, so both
        // overrides must come after it.
        ShowConfirmBox("使用微信扫码支付", actionConfirm, null, TextAnchor.LowerRight, "验证支付", null, "扫码支付");
        textMsg.fontSize = 18;
        qrcodeImage.SetActive(true);
    }
}
