/*
 * Drives the VIP purchase screen. Start fills the user header and avatar, decides whether the
 * redeem-code panel shows, and, for users who are not VIP, fetches prices from the server through
 * OrderDal. The month, season and year buttons set month and call Buy. With paymentType at 2, Buy
 * calls InvokeAndroidMethod with openVip and, when the reply is "self", opens the Payment prefab
 * under the Canvas with the price for that month. Results arrive through several public callbacks
 * (VIP JSON, Apple pay and restore, exchange codes), and the success paths end in UpdateUser so
 * the header and pay area match Membership.
 */
using System;
using Assets.Scripts.LiteDb.Service;
using LB;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OrderBehaviour : AndroidMonoBehaviour
{
    public GameObject content;
    public GameObject lessonIntro;

    public Image imgAvatar;
    public Text textNickname;
    public Image imgVip;
    public GameObject noVip;
    public GameObject validityBg;
    public GameObject validityTitle;
    public GameObject validity;
    public GameObject productMonth;
    public GameObject productSeason;
    public GameObject productYear;
    public GameObject productSeasonNew;
    public GameObject productYearNew;
    public Sprite spriteVipOn;
    public Sprite spriteVipOff;
    public GameObject appleRestore;
    public GameObject restore;
    public GameObject payItem;
    public GameObject imgIsVip;
    public Text textUserId;

    public InputField inputExcode;
    public GameObject exchangeObj;
    public Sprite spriteNewTip;
    public GameObject tipsObject;
    /// <summary>
    /// Found by name in Start; ShowPayment and ClickBuyTips parent their prefabs under it.
    /// </summary>
    private GameObject Canvas;
    private OrderDal dal;

    private float price;
    /// <summary>
    /// Set only in RequestCheckout, so they stay 0 until that call succeeds, and a VIP user never
    /// fetches them.
    /// </summary>
    private float price1;
    private float price3;
    private float price12;
    /// <summary>
    /// Set to 1, 3 or 12 by the Click methods just before Buy; ShowPayment and PaymentApple read
    /// it, and ShowPayment passes it on to the Payment panel.
    /// </summary>
    private int month;

    /// <summary>
    /// Created on first use by whichever Apple method runs first and then shared, so the success
    /// action it holds is whatever was assigned last.
    /// </summary>
    private ApplePayment _applePayment;

    /// <summary>
    /// Only InitPayment writes this, setting 2, so after Start Buy goes to ShowPayment; before
    /// Start it is 0 and Buy would take the Apple path.
    /// </summary>
    private int paymentType;

    /// <summary>
    /// Order matters: the GameManager object is created first because later steps call
    /// GameManager.Instance, dal must exist before RequestCheckout starts its coroutine, and
    /// InitPayment runs before any purchase tap can reach Buy.
    /// </summary>
    private void Start()
    {
        Canvas = GameObject.Find("Canvas");
        if (GameObject.Find("GameManager") == null)
        {
            var prefab = Resources.Load<GameObject>("Prefabs/GameManager");
            var go = GameObject.Instantiate(prefab);
            go.name = "GameManager";
        }

        initRobotChannel();
        dal = new OrderDal();
        CheckYXP(); //广知有象限特殊Mask
        UpdateUser();
        InitPayment();
        RequestCheckout();
    }

    /// <summary>
    /// Shows the exchange-code panel only on channel 13, for a device whose brand string contains
    /// "winner" (case-sensitive), and only when the user is not a game VIP and UseCoupon is not 1;
    /// in that case the tips image also switches to spriteNewTip. Every other combination hides the
    /// panel.
    /// </summary>
    private void initRobotChannel()
    {
        if (ApplicationUtil.GetChannelId() == 13)
        {
            if (Membership.GetInstance().GameVip == false
                && Membership.GetInstance().UseCoupon != 1
                && AppConst.DeviceBrand.Contains("winner"))
            {
                exchangeObj.SetActive(true);
                tipsObject.GetComponent<Image>().sprite = spriteNewTip;
            }
            else
            {
                exchangeObj.SetActive(false);
            }
        }
        else
        {
            exchangeObj.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the header from Membership and toggles the two layouts: VIP shows the validity row
    /// and badge and hides the pay area, non-VIP does the reverse. Called at Start and after
    /// successful payment, restore or exchange.
    /// </summary>
    private void UpdateUser()
    {
        textNickname.text = Membership.GetInstance().Nickname;
        textUserId.text = string.Format("{0}", Membership.GetInstance().UserId);
        if (Membership.GetInstance().GameVip)
        {
            validityBg.SetActive(true);
            noVip.SetActive(false);
            var validityTime = Membership.GetInstance().GameVipExpire;
            // An expiry of 0 or less falls back to yesterday's date instead of formatting the raw
            // timestamp.
            if (validityTime > 0)
            {
                validity.GetComponent<Text>().text = DataConverter.TimeStampToString(validityTime, "yyyy/MM/dd");
            }
            else
            {
                validity.GetComponent<Text>().text = DateTime.Now.AddDays(-1).ToString("yyyy/MM/dd");
            }

            imgVip.sprite = spriteVipOn;
            imgIsVip.SetActive(true);
            payItem.SetActive(false);
        }
        else
        {
            validityBg.SetActive(false);
            noVip.SetActive(true);
            imgVip.sprite = spriteVipOff;
            imgIsVip.SetActive(false);
            payItem.SetActive(true);
        }
    }

    /// <summary>
    /// On channel 16 with a device model containing U27, the parent Mask is turned off and, if
    /// there is an avatar URL, the normal avatar is hidden and a 93 by 93 CircleImage is built
    /// under the mask's object to show the photo. Elsewhere the photo loads straight into
    /// imgAvatar. An empty URL loads nothing in either branch.
    /// </summary>
    private void CheckYXP()
    {
        var photoUrl = Membership.GetInstance().Avatar;
        if (ApplicationUtil.GetChannelId() == 16 && SystemInfo.deviceModel.Contains("U27"))
        {
            var forYXPMask = imgAvatar.GetComponentInParent<Mask>();
            forYXPMask.enabled = false;
            if (!string.IsNullOrEmpty(photoUrl))
            {
                imgAvatar.gameObject.SetActive(false);
                var circle = new GameObject
                {
                    name = "circleImage"
                };
                var circleRT = circle.AddComponent<RectTransform>();
                // SetParent with false keeps local values, so the next three lines reset scale,
                // position and rotation to centre the circle in the mask.
                circle.transform.SetParent(forYXPMask.gameObject.transform, false);
                circle.transform.localScale = new Vector3(1f, 1f, 1f);
                circle.transform.localPosition = new Vector3(0f, 0f, 0f);
                circle.transform.localRotation = Quaternion.identity;
                circleRT.sizeDelta = new Vector2(93, 93);
                var circleImg = circle.AddComponent<CircleImage>();
                AsyncImageBehaviour.GetInstance().SetImage(photoUrl, circleImg, null, delegate(bool isSuccess)
                {
                });
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(photoUrl))
            {
                AsyncImageBehaviour.GetInstance().SetImage(photoUrl, imgAvatar);
            }
        }
    }

    private void RequestCheckout()
    {
        //如果是vip用户不再请求产品价格
        if (Membership.Instance.GameVip) return;
        // The loading box is hidden in the callback whether or not the request worked.
        GameManager.Instance.ShowLoading("正在获取产品信息");
        StartCoroutine(dal.GetCheckout(OrderHelper.ActiveId, delegate(bool isOk, string msg, CheckoutInfo checkoutInfo)
        {
            GameManager.Instance.HideLoading();
            if (isOk)
            {
                AsyncImageBehaviour.GetInstance().SetImage(checkoutInfo.TempSeasonImage,
                    productSeasonNew.GetComponent<Image>());
                AsyncImageBehaviour.GetInstance().SetImage(checkoutInfo.TempYearImage,
                    productYearNew.GetComponent<Image>());
                // Each price is converted with a default of 0, so a value that cannot be converted
                // leaves the matching button inactive; for example an unconvertible GameVipPrice3
                // gives price3 0 and ClickSeason does nothing.
                price = DataConverter.ToFloat(checkoutInfo.GameVipPrice, 0);
                price1 = DataConverter.ToFloat(checkoutInfo.GameVipPrice1, 0);
                price3 = DataConverter.ToFloat(checkoutInfo.GameVipPrice3, 0);
                price12 = DataConverter.ToFloat(checkoutInfo.GameVipPrice12, 0);
            }
            else
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    GameManager.Instance.ShowMsg(msg);
                }
                else
                {
                    GameManager.Instance.ShowMsg("获取产品信息失败");
                }
            }
        }));
    }

    /// 一个月
    public void ClickMonth()
    {
        // A price still at 0 (checkout not loaded, skipped for a VIP, or not convertible) makes
        // the tap do nothing.
        if (price1 > 0)
        {
            month = 1;
            Buy();
        }
    }

    /// 三个月
    public void ClickSeason()
    {
        if (price3 > 0)
        {
            month = 3;
            Buy();
        }
    }

    /// 一年
    public void ClickYear()
    {
        if (price12 > 0)
        {
            month = 12;
            Buy();
        }
    }

    public void Buy()
    {
        if (paymentType == 2)
        {
            ShowPayment();
        }
        else
        {
            PaymentApple();
        }
    }

    /// <summary>
    /// Sends the month to openVip; only a reply of "self" opens the in-app Payment panel, and any
    /// other reply leaves the screen as it is. The panel is stretched to fill the Canvas and given
    /// the price, month and the UpdateUser callback.
    /// </summary>
    private void ShowPayment()
    {
        var jsonResult = InvokeAndroidMethod("openVip", month.ToString(), true);
        if (jsonResult == "self")
        {
            var payPrefab = Resources.Load<GameObject>("Prefabs/Payment");
            GameObject go = Instantiate(payPrefab);
            go.transform.parent = Canvas.transform;
            go.name = "CanvasPay";
            var rt = go.GetComponent<RectTransform>();
            rt.offsetMin = new Vector2(0, 0);
            rt.offsetMax = new Vector2(0, 0);
            rt.localScale = new Vector3(1f, 1f, 1f);

            var script = go.GetComponent<PaymentBehaviour>();
            // Price picked by month: 1 gives price1, 3 gives price3, anything else price12.
            script.SetPayText(month == 1 ? price1 : (month == 3 ? price3 : price12));
            script.ActionPaySucess = ActionPaySucess;
            script.Month = month;
        }
    }

    /// <summary>
    /// The restore success action is set only when this method creates the instance; if
    /// PaymentApple created or last used it, restore success goes through ApplePaySuccess and its
    /// confirm box instead.
    /// </summary>
    public void ClickRestore()
    {
        if (_applePayment == null)
        {
            _applePayment = new ApplePayment();
            _applePayment.ActionPaySuccess = ActionPaySucess;
        }

        _applePayment.RestorePay();
    }

    /// <summary>
    /// Forwards the restore result to the shared ApplePayment; an instance created here has no
    /// success action assigned.
    /// </summary>
    public void RestorePaySuccessCallback(string msg)
    {
        if (_applePayment == null)
        {
            _applePayment = new ApplePayment();
        }

        _applePayment.RestorePaySuccessCallback(msg);
    }

    /// <summary>
    /// Returns to OrderHelper.ReturnScene, or LevelScene when it is empty, then clears the three
    /// OrderHelper values so the next order screen starts with no activity, product or return
    /// scene.
    /// </summary>
    public void ClickBack()
    {
        string sceneName = OrderHelper.ReturnScene;

        if (string.IsNullOrEmpty(sceneName))
        {
            PackageSceneHelper.LoadScene("LevelScene", false);
        }
        else
        {
            PackageSceneHelper.LoadScene(sceneName, false);
        }

        OrderHelper.ActiveId = 0;
        OrderHelper.ProductId = 0;
        OrderHelper.ReturnScene = string.Empty;
    }

    public void ActionPaySucess()
    {
        UpdateUser();
    }

    private void InitPayment()
    {
        paymentType = 2;
    }

    /// <summary>
    /// Reuses or creates the ApplePayment and points its success action at ApplePaySuccess before
    /// paying for the chosen month.
    /// </summary>
    private void PaymentApple()
    {
        if (_applePayment == null)
        {
            _applePayment = new ApplePayment();
        }

        _applePayment.ActionPaySuccess = ApplePaySuccess;
        _applePayment.Pay(month);
    }

    private void ApplePaySuccess()
    {
        // UpdateUser runs through the box's callback rather than directly.
        GameManager.Instance.ShowConfirmBox("支付成功", ActionPaySucess);
    }

    public void ApplePaySuccessCallback(string msg)
    {
        if (_applePayment == null)
        {
            _applePayment = new ApplePayment();
        }

        _applePayment.ApplePaySuccessCallback(msg);
    }

    /// <summary>
    /// Restore failures go to the same ApplePayFailCallback handler as payment failures.
    /// </summary>
    public void AppleRestoreFailCallback(string msg)
    {
        if (_applePayment == null)
        {
            _applePayment = new ApplePayment();
        }

        _applePayment.ApplePayFailCallback(msg);
    }

    public void ApplePayFailCallback(string msg)
    {
        if (_applePayment == null)
        {
            _applePayment = new ApplePayment();
        }

        _applePayment.ApplePayFailCallback(msg);
    }

    #region 购买须知功能

    /// 打开购买说明剧情
    public void ClickBuyTips()
    {
        // Each call instantiates a new OrderBuyTips prefab under the Canvas and stretches it to
        // the Canvas edges.
        var resource = Resources.Load<GameObject>("Prefabs/OrderBuyTips");
        var go = Instantiate(resource);
        go.transform.parent = Canvas.transform;
        var rt = go.GetComponent<RectTransform>();
        rt.offsetMin = new Vector2(0, 0);
        rt.offsetMax = new Vector2(0, 0);
        rt.localScale = new Vector3(1f, 1f, 1f);
    }

    /// 显示协议
    public void ClickBuyRule()
    {
        InvokeAndroidMethod("showServiceAgreement", "", false);
    }

    public void ClickShowService()
    {
        InvokeAndroidMethod("showCustomerService", "", false);
    }

    public void CloseServiceCallback(string param)
    {
    }

    #endregion 购买须知功能

    /// <summary>
    /// Runs before Start, so initWeChat is requested before any purchase button can be used.
    /// </summary>
    void Awake()
    {
        InvokeAndroidMethod("initWeChat", "", false);
    }

    /// <summary>
    /// 金立支付回调函数(vipInfo)
    /// </summary>
    /// <param name="vipInfo"></param>
    public void PaySuccessForAndroid(string vipInfo)
    {
        // Parses the JSON string with LitJson into a GameVipInfo, stores it in Membership and
        // refreshes the header; JSON that LitJson cannot parse throws before Membership changes.
        Debug.Log("fuck vipInfo=" + vipInfo);
        GameVipInfo gameVipInfo = new GameVipInfo();
        JsonData json = JsonMapper.ToObject(vipInfo);
        gameVipInfo.JsonMap(json);
        Membership.GetInstance().SetGameVipInfo(gameVipInfo);
        ActionPaySucess();
    }

    /// <summary>
    /// An empty code shows a prompt and sends nothing. Success with VIP data stores it, hides the
    /// exchange panel, refreshes the header and reports the new expiry through verifyPaySuccess;
    /// success without data shows the exchange-failed message, and a failed call shows the server
    /// message after a fixed prefix.
    /// </summary>
    public void ClickExchange()
    {
        var code = inputExcode.text;
        if (string.IsNullOrEmpty(code))
        {
            GameManager.Instance.ShowMsg("请输入兑换码！");
            return;
        }

        GameManager.Instance.ShowLoading("数据加载中...");
        StartCoroutine(dal.useExchangeCode(code, delegate(bool isOk, string msg, GameVipInfo vipInfo)
        {
            GameManager.Instance.HideLoading();
            if (isOk)
            {
                if (vipInfo != null)
                {
                    Membership.Instance.SetGameVipInfo(vipInfo);
                    exchangeObj.SetActive(false);
                    UpdateUser();
                    InvokeAndroidMethod("verifyPaySuccess", Convert.ToString(vipInfo.VipExpire), false);
                }
                else
                {
                    GameManager.Instance.ShowMsg("兑换失败！");
                }
            }
            else
            {
                GameManager.Instance.ShowMsg("兑换码验证失败！" + msg);
            }
        }));
    }
}
