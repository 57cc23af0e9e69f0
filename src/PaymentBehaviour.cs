/*
 * Runs the payment-method panel that OrderBehaviour opens for one VIP period after setting Month,
 * the price text and ActionPaySucess. Taps on the method buttons record the choice in paymentType
 * and move the selection mark, and ClickPay dispatches on it. WeChat and Alipay first create a
 * server order through OrderDal and hand it to Pay, while Bbk and scan-code call Pay with only a
 * tag and continue in BbkPayCallBack or PaymentScancodeCallBack. The created order is kept in
 * orderInfo, and the success callbacks or pushMessgeCallBack start CheckOrderForServer, which
 * polls its status with a per-order retry count in dicCheckOrder. A confirmed status updates
 * Membership, runs ActionPaySucess and destroys the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.LiteDb.Service;
using LB;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PaymentBehaviour : AndroidMonoBehaviour
{
    public GameObject paymentList;
    public GameObject btnWeichat;
    public GameObject btnAlipay;
    public GameObject btnApple;
    public GameObject btnBbk;
    public GameObject btnScancode;

    public Text textBtnPay;

    [HideInInspector] public int Month; // 套餐时间
    /// <summary>
    /// Assigned by OrderBehaviour.ShowPayment to its UpdateUser path; ShowSucessPay invokes it
    /// after a confirmed payment.
    /// </summary>
    [HideInInspector] public Action ActionPaySucess;

    private Sprite spriteSelectOn;
    private Sprite spriteSelectOff;

    private OrderDal dal;
    /// <summary>
    /// The success callbacks, pushMessgeCallBack and CheckOrderForServer all read its OrderId, so
    /// an order must have been created first.
    /// </summary>
    private OrderInfo orderInfo; //订单数据
    private Dictionary<string, int> dicCheckOrder; // 检查订单，失败后总计重查获取le次数

    /// <summary>
    /// Starts as Weichat in Start; only the Click methods change it, and ClickPay reads it.
    /// </summary>
    private PaymentType paymentType;

    private ApplePayment _applePayment;

    private enum PaymentType
    {
        Weichat = 0,
        Alipay,
        Apple,
        BbK,
        Scancode
    }

    /// <summary>
    /// A price of 0 or less leaves the button's existing text; a price of 30 shows the fixed
    /// prefix, 30 and the suffix.
    /// </summary>
    public void SetPayText(float price)
    {
        if (price > 0)
        {
            textBtnPay.text = "支付" + price + "元";
        }
    }

    /// <summary>
    /// Channels 6 and 14 keep every method button; channels 7, 10 and 13 lose only Bbk; any other
    /// channel loses both Bbk and scan-code. For every channel except 6 and 14, the parent of
    /// paymentList is also resized to 666 by 373.
    /// </summary>
    void Start()
    {
        int channelId = ApplicationUtil.GetChannelId();
        if (channelId != 6 && channelId != 14)
        {
            if (channelId == 7 || channelId == 10 || channelId == 13)
            {
                btnBbk.SetActive(false);
            }
            else
            {
                btnScancode.SetActive(false);
                btnBbk.SetActive(false);
            }

            paymentList.transform.GetComponent<RectTransform>().parent.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(666f,373f);
        }

        // Loaded from Resources, so these sprite paths must exist there.
        spriteSelectOn = Resources.Load<Sprite>("Sprites/Order/payment_select_on");
        spriteSelectOff = Resources.Load<Sprite>("Sprites/Order/payment_select_off");

        paymentType = PaymentType.Weichat;

        btnWeichat.GetComponent<Button>().onClick.AddListener(ClickWeichat);
        btnAlipay.GetComponent<Button>().onClick.AddListener(ClickAlipay);
        btnApple.GetComponent<Button>().onClick.AddListener(ClickApple);
        btnBbk.GetComponent<Button>().onClick.AddListener(ClickBbk);
        btnScancode.GetComponent<Button>().onClick.AddListener(ClickScancode);

        dal = new OrderDal();

        // Created fresh per panel, so retry counts do not carry over to a new Payment panel.
        dicCheckOrder = new Dictionary<string, int>();
    }

    void Update()
    {
    }

    public void ClickWeichat()
    {
        // Each Click method clears every mark, sets its own button's mark on and records the
        // matching type, so only one mark shows after a tap.
        SetAllSelectOff();
        btnWeichat.transform.Find("imgSelect").GetComponent<Image>().sprite = spriteSelectOn;
        paymentType = PaymentType.Weichat;
    }

    public void ClickAlipay()
    {
        SetAllSelectOff();
        btnAlipay.transform.Find("imgSelect").GetComponent<Image>().sprite = spriteSelectOn;
        paymentType = PaymentType.Alipay;
    }

    public void ClickApple()
    {
        SetAllSelectOff();
        btnApple.transform.Find("imgSelect").GetComponent<Image>().sprite = spriteSelectOn;
        paymentType = PaymentType.Apple;
    }

    /// <summary>
    /// 选中步步高创见一卡
    /// </summary>
    public void ClickBbk()
    {
        SetAllSelectOff();
        btnBbk.transform.Find("imgSelect").GetComponent<Image>().sprite = spriteSelectOn;
        paymentType = PaymentType.BbK;
    }

    public void ClickScancode()
    {
        SetAllSelectOff();
        btnScancode.transform.Find("imgSelect").GetComponent<Image>().sprite = spriteSelectOn;
        paymentType = PaymentType.Scancode;
    }

    private void SetAllSelectOff()
    {
        // Expects each child of paymentList to have a child named imgSelect carrying an Image.
        for (int i = 0; i < paymentList.transform.childCount; i++)
        {
            GameObject go = paymentList.transform.GetChild(i).gameObject.transform.Find("imgSelect").gameObject;

            if (go != null)
            {
                go.GetComponent<Image>().sprite = spriteSelectOff;
            }
        }
    }

    public void ClickPay()
    {
        // Each creation method shows its own loading box before its request.
        Debug.Log("ClickPay paymentType=" + paymentType);
        switch (paymentType)
        {
            //微信
            case PaymentType.Weichat:
                PaymentWeichat();
                break;
            //支付宝
            case PaymentType.Alipay:
                PaymentAlipay();
                break;
            //步步高一卡通
            case PaymentType.BbK:
                PayMentBbk();
                break;
            case PaymentType.Scancode:
                PaymentScancode();
                break;
        }
    }

    public void ClickClose()
    {
        // Destroying the panel also stops any CheckOrderForServer coroutine running on it.
        Destroy(gameObject);
    }

    #region 步步高一卡通支付

    private void PayMentBbk()
    {
        // The loading box stays up until BbkPayCallBack hides it.
        GameManager.Instance.ShowLoading("正在创建支付订单");
        Pay(null, "bubugao");
    }

    public void BbkPayCallBack(string message)
    {
        // Parses the reply JSON into a BbkMachineInfo. If IsCanStartPlay is set, it creates a Bbk
        // order for Month with that info; on success the order is kept and a confirm box is shown
        // whose button starts the status check through pushMessgeCallBack. Otherwise the loading
        // box is hidden and ErrMsg shown.
        Debug.Log("BbkPayCallBack message=" + message);
        JsonData json = JsonMapper.ToObject(message);
        var result = new BbkMachineInfo();
        result.JsonMap(json);
        if (result.IsCanStartPlay)
        {
            StartCoroutine(dal.CreateBbkPay(Month,
                delegate(bool isOk, string msg, BbkPayOrderInfo info)
                {
                    Debug.Log("fuck BbkPayCallBack response=" + msg);
                    GameManager.Instance.HideLoading();
                    if (isOk)
                    {
                        orderInfo = info;
                        if (info != null)
                        {
                            GameManager.Instance.ShowConfirmBox("成功推送步步高家长管理APP\n快让爸爸妈妈解锁全部关卡吧", delegate
                            {
                                pushMessgeCallBack();
                            }, null, TextAnchor.MiddleCenter, "验证支付");
                        }
                    }
                    else
                    {
                        ShowPayErrMsg(isOk, msg);
                    }
                }, result));
        }
        else
        {
            GameManager.Instance.HideLoading();
            GameManager.Instance.ShowMsg(result.ErrMsg, null, TextAnchor.MiddleLeft);
        }
    }

    #endregion

    #region 微信扫码支付

    private void PaymentScancode()
    {
        GameManager.Instance.ShowLoading("正在获取支付二维码");
        Pay(null, "scancode");
    }

    public void PaymentScancodeCallBack(string token)
    {
        // An empty token only hides the loading box. With a token it creates a scan order, loads
        // its QR code image and, if that loads, shows the QR box whose callback starts polling; a
        // failed image load just hides the loading box.
        Debug.Log("PaymentScancodeCallBack token received=" + !string.IsNullOrEmpty(token));
        if (!string.IsNullOrEmpty(token))
        {
            StartCoroutine(dal.CreateWechatScan(Month, token,
                delegate(bool isOk, string msg, WechatScanOrderInfo info)
                {
                    GameManager.Instance.HideLoading();
                    if (isOk)
                    {
                        orderInfo = info;
                        if (info != null)
                        {
                            GameManager.Instance.ShowLoading("正在生成支付二维码图片");
                            GameManager.Instance.loadMsgBoxQrcodeImage(info.QrCodeUrl, delegate(bool isSuccess)
                            {
                                GameManager.Instance.HideLoading();
                                if (isSuccess)
                                {
                                    GameManager.Instance.showQrcodeMsgBox(delegate
                                    {
                                        pushMessgeCallBack();
                                    });
                                }
                            });
                        }
                    }
                    else
                    {
                        ShowPayErrMsg(isOk, msg);
                    }
                }));
        }
        else
        {
            GameManager.Instance.HideLoading();
        }
    }

    #endregion

    public void pushMessgeCallBack(string orderId = null)
    {
        // With no id it checks the current orderInfo; an id that differs from orderInfo.OrderId is
        // ignored, so a call for another order does not start polling. The retry count is added at
        // 0 only for a new id, so repeated calls keep the count already used.
        Debug.Log("pushMessgeCallBack orderId=" + orderId);
        GameManager.Instance.HideMsgBox();
        if (orderId == null)
        {
            orderId = orderInfo.OrderId;
        }
        else if (orderId != orderInfo.OrderId)
        {
            return;
        }

        GameManager.Instance.ShowLoading("验证支付状态");
        if (!dicCheckOrder.ContainsKey(orderId))
        {
            dicCheckOrder.Add(orderId, 0);
        }

        StartCoroutine(CheckOrderForServer());
    }

    #region 微信支付

    /// <summary>
    /// 请求创建微信支付订单
    /// </summary>
    private void PaymentWeichat()
    {
        // Creates a WeChat order for Month; with an order it passes it to Pay and returns,
        // otherwise ShowPayErrMsg reports it, which for isOk with no order is the order-info
        // message.
        GameManager.Instance.ShowLoading("正在创建支付订单");
        StartCoroutine(dal.CreateWechatPay(Month,
            delegate(bool isOk, string msg, WechatPayOrderInfo info)
            {
                GameManager.Instance.HideLoading();
                if (isOk)
                {
                    orderInfo = info;
                    if (info != null)
                    {
                        var userId = Membership.GetInstance().UserId;
                        Pay(info);
                        return;
                    }
                }

                ShowPayErrMsg(isOk, msg);
            }));
    }

    public void WechatPaySuccessCallback(string msg)
    {
        Debug.Log("支付成功");
        // Registers the current order with a count of 0 if it is new and starts polling; orderInfo
        // must already hold the order from PaymentWeichat.
        GameManager.Instance.ShowLoading("验证支付状态");
        if (!dicCheckOrder.ContainsKey(orderInfo.OrderId))
        {
            dicCheckOrder.Add(orderInfo.OrderId, 0);
        }

        StartCoroutine(CheckOrderForServer());
        ReleaseWechatpay();
    }

    public void WechatPayFailCallback(string msg)
    {
        // Shows the given message or a generic failure text; polling is not started.
        if (!string.IsNullOrEmpty(msg))
        {
            GameManager.Instance.ShowMsg(msg, null, TextAnchor.MiddleLeft);
        }
        else
        {
            GameManager.Instance.ShowMsg("支付失败");
        }

        ReleaseWechatpay();
    }

    private void ReleaseWechatpay()
    {
    }

    #endregion

    #region 支付宝支付

    /// <summary>
    /// 请求创建支付订单
    /// </summary>
    private void PaymentAlipay()
    {
        // The order is handed to Pay only when its Alipay field is non-empty; otherwise the
        // missing-parameters message is shown.
        GameManager.Instance.ShowLoading("正在创建支付订单");
        StartCoroutine(dal.CreateAliPay(Month,
            delegate(bool isOk, string msg, AliPayOrderInfo info)
            {
                GameManager.Instance.HideLoading();
                if (isOk)
                {
                    orderInfo = info;
                    if (info != null && !string.IsNullOrEmpty(info.Alipay))
                    {
                        var userId = Membership.GetInstance().UserId;
                        Pay(info);
                    }
                    else
                    {
                        ShowPayErrMsg(false, "未成功获取支付宝支付参数");
                    }
                }

                ShowPayErrMsg(isOk, msg);
            }));
    }

    public void AliPaySuccessCallback(string msg)
    {
        Debug.Log("支付成功");
        // Same registration and polling as the WeChat success callback, using the order from
        // PaymentAlipay.
        GameManager.Instance.ShowLoading("验证支付状态");
        if (!dicCheckOrder.ContainsKey(orderInfo.OrderId))
        {
            dicCheckOrder.Add(orderInfo.OrderId, 0);
        }

        StartCoroutine(CheckOrderForServer());
        ReleaseAlipay();
    }

    public void AliPayFailCallback(string msg)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            GameManager.Instance.ShowMsg(msg, null, TextAnchor.MiddleLeft);
        }
        else
        {
            GameManager.Instance.ShowMsg("支付失败");
        }

        ReleaseAlipay();
    }

    private void ReleaseAlipay()
    {
    }

    #endregion

    /// <summary>
    /// 验证服务端是否已经支付，如果没有则继续获取
    /// </summary>
    /// <returns></returns>
    private IEnumerator CheckOrderForServer()
    {
        //将订单号保存起来，应用退出后，再次进入，继续检测订单支付状态
        PlayerPrefs.SetString(UserDefaultKey.CheckOrderForServer, orderInfo.OrderId);
        // Each run reads the order's retry count, waits 3 seconds and asks the server once. A null
        // vipInfo raises the count and starts a fresh run, so counts 0, 1, 2 and 3 give at most
        // four status requests; the fifth run sees 4, which is over 3, and shows the failure
        // message. An order id missing from dicCheckOrder ends the run at once.
        int checkNum = 0;
        if (dicCheckOrder.ContainsKey(orderInfo.OrderId))
        {
            checkNum = dicCheckOrder[orderInfo.OrderId];
        }
        else
        {
            yield break;
        }

        // When retries run out, the saved order id stays in PlayerPrefs.
        if (checkNum > 3)
        {
            GameManager.Instance.HideLoading();
            GameManager.Instance.ShowMsg("获取服务器支付验证失败，请联系客服人员。", null, TextAnchor.MiddleLeft);
            yield break;
        }

        yield return new WaitForSeconds(3f);
        // Any non-null vipInfo ends polling and clears the saved id whatever its Status; only
        // Status 1 counts as paid.
        yield return dal.CheckOrderStatus(orderInfo.OrderId, delegate(bool isOk, string errMsg, GameVipInfo vipInfo)
        {
            if (vipInfo != null)
            {
                PlayerPrefs.SetString(UserDefaultKey.CheckOrderForServer, "");
                //支付发送状态
                GameManager.Instance.HideLoading();
                if (vipInfo.Status == 1)
                {
                    VerifyPaySuccess(vipInfo);
                    Membership.GetInstance().SetGameVipInfo(vipInfo);
                    ShowSucessPay();
                }
                else
                {
                    GameManager.Instance.ShowMsg("获取服务器支付验证失败，请联系客服人员。", null, TextAnchor.MiddleLeft);
                }
            }
            else
            {
                dicCheckOrder[orderInfo.OrderId]++;
                // Starts a new coroutine instead of looping; the count was raised first so the new
                // run sees it.
                StartCoroutine(CheckOrderForServer());
            }
        });
    }


    /// <summary>
    /// 这里验证失败如果isOk==true只是vipInfo==null 则说明订单还没有异步通知处理支付状态
    /// </summary>
    /// <param name="isOk"></param>
    /// <param name="msg"></param>
    private void ShowPayErrMsg(bool isOk, string msg)
    {
        // With isOk true it shows a message only when orderInfo is null; with isOk false it shows
        // the server reason after a fixed prefix, or a generic failure when msg is empty.
        if (isOk)
        {
            if (orderInfo == null)
            {
                GameManager.Instance.ShowMsg("获取支付订单信息失败");
                return;
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(msg))
            {
                GameManager.Instance.ShowMsg("支付失败,原因：" + msg, null, TextAnchor.MiddleLeft);
            }
            else
            {
                GameManager.Instance.ShowMsg("支付失败");
            }
        }
    }

    private void ShowSucessPay()
    {
        // After the confirm box's callback, runs the action from OrderBehaviour, which refreshes
        // its header, then destroys this panel.
        GameManager.Instance.ShowConfirmBox("支付成功", delegate
        {
            ActionPaySucess.Invoke();
            Destroy(gameObject);
        });
    }
}
