/*
 * Runs the order, payment, activity and app-recommendation screens end to end. Each test boots the
 * game with StartGame and queues API replies. Build<T> makes a scene's behaviour with a generated
 * canvas, hooked in through OnScene when the scene loads. Go triggers a scene change and waits for
 * it to settle. The assertions read the recorded API requests, the calls made to the phone through
 * AndroidJavaObject, the message panel and the member's VIP state. Dispose puts back the static
 * settings that single tests change.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using LB;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PurchaseAndAppsTests : GameTest
    {
        /// <summary>
        /// Restores the channel, the device brand and the return scene, which the exchange and
        /// activity tests change, so later tests start from the defaults.
        /// </summary>
        public override void Dispose()
        {
            AppConst.channel_id_Android = 2;
            AppConst.DeviceBrand = "";
            OrderHelper.ReturnScene = null;
            base.Dispose();
        }

        /// <summary>
        /// Wraps data in a success envelope and turns every single quote into a double quote, so
        /// the JSON can be written without escapes. For example, Ok("{'a':1}") becomes
        /// {"err_code":0,"data":{"a":1}}.
        /// </summary>
        static string Ok(string data) { return ("{'err_code':0,'data':" + data + "}").Replace('\'', '"'); }
        /// <summary>
        /// The text of the shared message panel, where the screens report results and errors.
        /// </summary>
        static string Msg() { return Find<Text>("PanelMessage/textMsg").text; }
        static void Tap(Component root, string path) { root.transform.Find(path).GetComponent<Button>().onClick.Invoke(); }

        /// <summary>A call to the phone with these arguments (string arrays spread).</summary>
        static bool Called(string method, params object[] args)
        {
            // Each argument that is an object[] is spread into its items before the comparison. A
            // call made with "checkAppsInstall" and a string array of com.a and com.b therefore
            // matches Called(method, "checkAppsInstall", "com.a", "com.b"). Count and order must
            // match exactly.
            return AndroidJavaObject.Calls.Any(c => c.Method == method && args.SequenceEqual(c.Args.SelectMany(a => a as object[] ?? new[] { a })));
        }

        static void OnScene(string name, Action build)
        {
            // The handler stays subscribed and runs on every later load of a scene with this name.
            SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == name) build(); };
        }

        /// <summary>
        /// Waits first for the active scene and then for the transition overlay to be removed. Each
        /// wait is limited to 300 and fails the test if it runs out. Then it runs a few frames so
        /// the scene's start-up can finish.
        /// </summary>
        static void Go(Action load, string scene)
        {
            load();
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == scene, 300));
            Assert.True(Engine.RunUntil(() => GameManager.Instance.GetComponentInChildren<TransitionBehaviour>() == null, 300));
            Engine.RunFrames(5);
        }

        static void Login(bool vip)
        {
            // A VIP user gets a fixed expiry timestamp that later assertions compare with; a
            // non-VIP user gets 0.
            Membership.Instance.SetUserInfo(new UserInfo { UserId = 5, Nickname = "小明", GameVip = vip, GameVipExpire = vip ? 1893456000 : 0 });
        }

        /// <summary>A scene's behaviour and a Canvas holding one object per object field, named after it (Text where asked, else Image).</summary>
        static T Build<T>(params string[] texts) where T : MonoBehaviour
        {
            // The Canvas is also what panels opened by the screens are parented under and found
            // through.
            Transform canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
            new GameObject("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
            GameObject host = new GameObject(typeof(T).Name);
            // The host stays inactive while its fields are filled, so the behaviour's start-up
            // code only runs once all references are set.
            host.SetActive(false);
            T behaviour = host.AddComponent<T>();
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                bool isObject = field.FieldType == typeof(GameObject);
                // Only public instance fields of type GameObject or Component are filled; any
                // other field is left unset.
                if (!isObject && !typeof(Component).IsAssignableFrom(field.FieldType))
                    continue;
                GameObject child = new GameObject(field.Name, typeof(RectTransform));
                child.transform.SetParent(canvas, false);
                // A GameObject field gets a Text component if its name was passed in texts,
                // otherwise an Image. For example, Build<OrderBehaviour>("validity") gives
                // validity the Text that the VIP test reads.
                Type type = isObject ? (texts.Contains(field.Name) ? typeof(Text) : typeof(Image)) : field.FieldType;
                // A RectTransform field is already on the child, so the existing component is used
                // rather than added again.
                Component component = child.GetComponent(type) ?? child.AddComponent(type);
                field.SetValue(behaviour, isObject ? (object)child : component);
            }
            host.SetActive(true);
            return behaviour;
        }

        /// <summary>
        /// Logs a user in, queues a checkout price of 30, and returns the order behaviour built
        /// when the scene loads. By default the scene is opened directly; a test can pass another
        /// way in.
        /// </summary>
        OrderBehaviour OpenOrder(bool vip, Action open = null)
        {
            StartGame();
            Login(vip);
            Reply("v1/game-order/checkout", Ok("{'game_vip_price1':'30'}"));
            OrderBehaviour order = null;
            OnScene("OrderScene", () => order = Build<OrderBehaviour>("validity"));
            Go(open ?? (() => PackageSceneHelper.LoadScene("OrderScene")), "OrderScene");
            return order;
        }

        static PaymentBehaviour OpenPayment(OrderBehaviour order)
        {
            // With this reply to openVip, the game shows its own payment panel; without it, no
            // CanvasPay appears.
            AndroidJavaObject.SetReply("openVip", "self");
            order.ClickMonth();
            Engine.Step();
            return GameObject.Find("CanvasPay").GetComponent<PaymentBehaviour>();
        }

        [Fact]
        public void VipButtonOpensTheOrderPageBehindTheParentalGate()
        {
            OrderBehaviour order = OpenOrder(false, () =>
            {
                GameObject school = new GameObject("School");
                school.SetActive(false);
                school.AddComponent<SchoolBehaviour>().ClickVip();
                // Same gate solution as in the rest-screen test: tens digit first, then units.
                Match question = Regex.Match(Find<Text>("ParentalgateUI/textQuestion").text, @"(\d) X (\d)");
                int answer = int.Parse(question.Groups[1].Value) * int.Parse(question.Groups[2].Value);
                Click("ParentalgateUI/btn" + answer / 10);
                Click("ParentalgateUI/btn" + answer % 10);
            });

            Assert.Equal("小明", order.textNickname.text);
            Assert.Equal("5", order.textUserId.text);
            // A non-VIP user sees the no-VIP notice and the price item, and not the validity box.
            Assert.True(order.noVip.activeSelf && order.payItem.activeSelf && !order.validityBg.activeSelf);
            // The checkout request carries the logged-in user's id.
            Assert.Contains(Api.Requests, r => r.Path == "v1/game-order/checkout" && r.Query.Contains("user_id=5"));
            Assert.True(Called("initWeChat"));
            // Back from the order page leads to the level scene.
            Go(order.ClickBack, "LevelScene");
        }

        [Fact]
        public void VipUserSeesTheValidityAndNoPrices()
        {
            OrderBehaviour order = OpenOrder(true);

            Assert.True(order.validityBg.activeSelf && !order.noVip.activeSelf && !order.payItem.activeSelf);
            // The validity text is the expiry timestamp formatted as year/month/day.
            Assert.Equal(DataConverter.TimeStampToString(1893456000, "yyyy/MM/dd"), order.validity.GetComponent<Text>().text);
            // A VIP user's order page does not ask the server for prices.
            Assert.DoesNotContain("v1/game-order/checkout", RequestedPaths());
        }

        [Fact]
        public void BuyingAMonthOpensThePaymentPanelOnlyWhenThePhoneAsksForIt()
        {
            OrderBehaviour order = OpenOrder(false);

            order.ClickSeason();
            order.ClickMonth();
            // Only the month option reaches the phone: openVip is called with "1", and never with
            // "3".
            Assert.False(Called("openVip", "3"));
            Assert.True(Called("openVip", "1"));
            // No payment panel exists until the phone answers openVip with the reply set in
            // OpenPayment.
            Assert.Null(GameObject.Find("CanvasPay"));
            // The pay button shows the month price of 30 from the checkout reply.
            Assert.Equal("支付30元", OpenPayment(order).textBtnPay.text);
        }

        [Fact]
        public void WechatPaymentPaysInThePhoneAndUnlocksVipOnceTheServerConfirms()
        {
            OrderBehaviour order = OpenOrder(false);
            PaymentBehaviour pay = OpenPayment(order);
            // The create reply carries the prepayid that is handed to the phone. The paid reply is
            // what confirms VIP.
            Reply("v1/game-order/create", Ok("{'order_id':'A1','user_id':5,'amount':30,'prepayid':'wx1'}"));
            Reply("v1/game-order/paid", Ok("{'user_id':5,'game_vip':true,'status':1,'vip_expire':1893456000}"));

            Tap(pay, "btnPay");
            Engine.RunFrames(5);
            // No payment button is tapped before paying, so the default payment method is the one
            // in the create body.
            string body = Api.Requests.Single(r => r.Path == "v1/game-order/create").Body;
            Assert.Contains("payment_name=wechat", body);
            Assert.Contains("month=1", body);
            Assert.Contains("\"prepayid\":\"wx1\"", (string)AndroidJavaObject.Calls.Single(c => c.Method == "pay").Args[0]);
            // Creating the order and starting the phone payment do not grant VIP by themselves.
            Assert.False(Membership.Instance.GameVip);

            // Stands in for the phone's success callback. The frames allow the paid request to be
            // answered and applied.
            pay.SendMessage("WechatPaySuccessCallback", "");
            Engine.RunFrames(100);
            Assert.True(Membership.Instance.GameVip);
            // The phone is told the expiry timestamp as a string.
            Assert.True(Called("verifyPaySuccess", "1893456000"));
            Assert.Equal("支付成功", Msg());
            // Confirming the success message closes the panel. The step lets the destroy take
            // effect, and the order page then shows the validity box instead of prices.
            Click("PanelMessage/btnConfirm");
            Engine.Step();
            Assert.True(pay == null);
            Assert.True(order.validityBg.activeSelf && !order.payItem.activeSelf);
        }

        [Fact]
        public void AlipayOrderIsPaidInThePhone()
        {
            PaymentBehaviour pay = OpenPayment(OpenOrder(false));
            // This create reply carries the signed order string under alipay; the phone receives
            // it under the key ali.
            Reply("v1/game-order/create", Ok("{'order_id':'A3','user_id':5,'alipay':'sig=1'}"));

            Tap(pay, "bg/paymentList/btnAlipay");
            Tap(pay, "btnPay");
            Engine.RunFrames(5);

            Assert.Contains("payment_name=ali", Api.Requests.Single(r => r.Path == "v1/game-order/create").Body);
            Assert.Contains("\"ali\":\"sig=1\"", (string)AndroidJavaObject.Calls.Single(c => c.Method == "pay").Args[0]);
        }

        [Fact]
        public void AlipayOrderWithoutItsParametersSaysSo()
        {
            PaymentBehaviour pay = OpenPayment(OpenOrder(false));
            // The create reply has no alipay member, so the phone is never asked to pay and a
            // message is shown instead.
            Reply("v1/game-order/create", Ok("{'order_id':'A4','user_id':5}"));
            Tap(pay, "bg/paymentList/btnAlipay");
            Tap(pay, "btnPay");
            Engine.RunFrames(5);
            Assert.Contains("未成功获取支付宝支付参数", Msg());
        }

        [Fact]
        public void FailedOrUnconfirmedPaymentsLeaveTheUserWithoutVip()
        {
            PaymentBehaviour pay = OpenPayment(OpenOrder(false));
            // A non-zero err_code fails the payment, and the server's err_msg is appended to the
            // failure text.
            Reply("v1/game-order/create", "{\"err_code\":3,\"err_msg\":\"库存不足\"}");
            Tap(pay, "btnPay");
            Engine.RunFrames(5);
            Assert.Equal("支付失败,原因：库存不足", Msg());

            Reply("v1/game-order/create", Ok("{'order_id':'A2','user_id':5}"));
            // The paid reply has status 0, which is not a confirmed payment.
            Reply("v1/game-order/paid", Ok("{'user_id':5,'status':0}"));
            Tap(pay, "btnPay");
            Engine.RunFrames(5);
            // The phone's fail callback gives the plain failure message.
            pay.SendMessage("WechatPayFailCallback", "");
            Assert.Equal("支付失败", Msg());
            // A success callback followed by an unconfirmed paid status gives the
            // verification-failed message, and VIP stays off.
            pay.SendMessage("WechatPaySuccessCallback", "");
            Engine.RunFrames(100);
            Assert.Equal("获取服务器支付验证失败，请联系客服人员。", Msg());
            Assert.False(Membership.Instance.GameVip);
        }

        [Fact]
        public void ExchangeCodeUnlocksVipOnTheRobotChannel()
        {
            // With this channel and brand the order page shows the exchange-code input; Dispose
            // restores both.
            AppConst.channel_id_Android = 13;
            AppConst.DeviceBrand = "winner-1";
            OrderBehaviour order = OpenOrder(false);
            Assert.True(order.exchangeObj.activeSelf);

            order.ClickExchange();
            // An empty code is answered with a prompt and no request.
            Assert.Equal("请输入兑换码！", Msg());
            Reply("v1/coupon/use", Ok("{'user_id':5,'game_vip':true,'vip_expire':1893456000}"));
            order.inputExcode.text = "K7";
            order.ClickExchange();
            Engine.RunFrames(5);

            // The code is sent in the query of the coupon request.
            Assert.Contains(Api.Requests, r => r.Path == "v1/coupon/use" && r.Query.Contains("code=K7"));
            // A successful exchange grants VIP and hides the exchange input.
            Assert.True(Membership.Instance.GameVip && !order.exchangeObj.activeSelf);
            Assert.True(Called("verifyPaySuccess", "1893456000"));
        }

        [Fact]
        public void PhoneReportedPurchaseAndAppleReceiptsUnlockVip()
        {
            OrderBehaviour order = OpenOrder(false);
            // A purchase reported by the phone is applied from the JSON it passes, with no request
            // to the server.
            order.SendMessage("PaySuccessForAndroid", "{\"game_vip\":true,\"vip_expire\":1893456000}");
            Assert.True(order.validityBg.activeSelf && order.imgIsVip.activeSelf);

            // Resets the member to non-VIP so the receipt path below has to grant VIP again.
            Login(false);
            Reply("v1/game-order/apple-pay", Ok("{'user_id':5,'game_vip':true,'vip_expire':1893456000}"));
            // The receipts arrive joined by "&&&" and are sent as repeated receipts[] fields.
            order.SendMessage("ApplePaySuccessCallback", "r1&&&r2");
            Engine.RunFrames(100);
            // The body is form-encoded, so the brackets are unescaped before the comparison.
            Assert.Contains("receipts[]=r1&receipts[]=r2", Uri.UnescapeDataString(Api.Requests.Last(r => r.Path == "v1/game-order/apple-pay").Body));
            Assert.True(Membership.Instance.GameVip);

            // The restore reply names user 6 while user 5 is logged in, and the callback ends in
            // the message asserted below.
            Reply("v1/game-order/apple-pay", Ok("{'user_id':6,'game_vip':true}"));
            order.SendMessage("RestorePaySuccessCallback", "r3");
            Engine.RunFrames(5);
            Assert.Equal("没有找到您的购买记录", Msg());
        }

        [Fact]
        public void BuyingNotesRulesAndServiceOpen()
        {
            OrderBehaviour order = OpenOrder(false);

            order.ClickBuyTips();
            BuyTips tips = UnityEngine.Object.FindObjectOfType<BuyTips>();
            // The tips panel is opened under the scene's Canvas.
            Assert.Same(GameObject.Find("Canvas").transform, tips.transform.parent);
            Tap(tips, "btnClose");
            order.ClickBuyRule();
            order.ClickShowService();
            // Built directly, since the rule page's links need no scene.
            BuyRule rule = new GameObject("BuyRule").AddComponent<BuyRule>();
            rule.ClickPrivacy();
            rule.ClickServiceRule();
            Engine.Step();

            Assert.True(tips == null);
            Assert.True(Called("showServiceAgreement") && Called("showCustomerService"));
            // The privacy link opens first and the terms link second.
            Assert.Equal(new[] { "https://app.example/h5/privacy.html", "https://app.example/h5/terms.html" }, Application.openedUrls);
        }

        ActivityBehaviour OpenActivities()
        {
            StartGame();
            // Two activities, 7 and 8, in that order.
            Reply("v1/game/activity", Ok("[{'activity_id':7},{'activity_id':8}]"));
            ActivityBehaviour page = Build<ActivityBehaviour>();
            // The page view needs a ScrollRect whose content is the generated content object
            // before the page's start-up runs in the next frames.
            page.pageView.gameObject.AddComponent<ScrollRect>().content = page.content.GetComponent<RectTransform>();
            Engine.RunFrames(5);
            return page;
        }

        [Fact]
        public void ActivityPageListsOffersAndOpensTheirOrderAfterLogin()
        {
            ActivityBehaviour page = OpenActivities();
            Transform content = page.content.transform;
            // One child per activity, named by activity_id and kept in server order.
            Assert.Equal(new[] { "7", "8" }, new[] { content.GetChild(0).name, content.GetChild(1).name });
            Assert.True(page.nextTipsBg.activeSelf);
            content.Find("7").GetComponent<ButtonClickHandler>().OnPointerClick(null);
            // With no user logged in, tapping an offer asks the phone to show its login, passing
            // the name given here.
            Assert.True(Called("showLogin", "ActivityCamera"));

            Login(false);
            Go(() => content.Find("8").GetComponent<ButtonClickHandler>().OnPointerClick(null), "OrderScene");
            // A logged-in tap opens the order for that activity and records the activity scene to
            // return to.
            Assert.Equal(8, OrderHelper.ActiveId);
            Assert.Equal("ActivityScene", OrderHelper.ReturnScene);
        }

        [Fact]
        public void OfferTappedBeforeLoginOpensItsOrderWithItsPricesOnceThePhoneLogsIn()
        {
            ActivityBehaviour page = OpenActivities();
            // Tapped before login; the activity is kept until the phone reports a login.
            page.content.transform.Find("7").GetComponent<ButtonClickHandler>().OnPointerClick(null);
            Login(false);
            OnScene("OrderScene", () => Build<OrderBehaviour>());
            // The phone's login callback resumes the pending offer and opens its order scene.
            Go(() => page.SendMessage("LoginSuccessCallback", ""), "OrderScene");
            // The checkout for the pending offer carries activity_id=7.
            Assert.Contains(Api.Requests, r => r.Path == "v1/game-order/checkout" && r.Query.Contains("activity_id=7"));
        }

        AppRecommend OpenRecommend()
        {
            StartGame();
            // Clears earlier phone calls so the counts below cover only this scene.
            AndroidJavaObject.ClearCalls();
            AppRecommend page = null;
            OnScene("AppRecommend", () =>
            {
                // The page looks up containers named container2 to container5 and fills them; they
                // must exist before Build runs its start-up.
                for (int i = 2; i < 6; i++)
                    new GameObject("container" + i, typeof(RectTransform));
                page = Build<AppRecommend>();
                // A List field is not filled by Build, so the page is given an empty one to add
                // its animations to.
                page.moreAnimaDBs = new System.Collections.Generic.List<DragonBonesDORSAVIK.UnityArmatureComponent>();
            });
            Go(() => PackageSceneHelper.LoadScene("AppRecommend"), "AppRecommend");
            return page;
        }

        static AppRecommendButtonClick OpenDetails(AppRecommend page, int slot)
        {
            OnScene("AppRecommendDetails", () => Build<AppRecommendDetails>());
            Go(() => page.moreAnimas[slot].GetComponent<Button>().onClick.Invoke(), "AppRecommendDetails");
            return UnityEngine.Object.FindObjectOfType<AppRecommendButtonClick>();
        }

        [Fact]
        public void RecommendPageShowsTheOtherAppsAndAsksWhichAreInstalled()
        {
            AppRecommend page = OpenRecommend();

            // Five installed-app queries go to the phone when the page opens.
            Assert.Equal(5, AndroidJavaObject.Calls.Count(c => c.Method == "IsAppInstalled"));
            Assert.Contains("v1/res/package", RequestedPaths());
            // Container 3 gets the clone of the prefab with the same number.
            Assert.Equal("MoreAnima3(Clone)", GameObject.Find("container3").transform.GetChild(0).name);
            Assert.Equal(Vector3.one, page.moreAnimas[1].transform.localScale);
            Assert.Equal("1", page.moreAnimaDBs[1].animation.lastAnimationName);
            Assert.Equal("2", page.moreAnimaDBs[0].animation.lastAnimationName);

            // Changing the index to 2 switches both the voice and the effect clip.
            Messenger<int>.Broadcast("IndexChange", 2);
            Assert.Equal("Audios/app_spell", page.audioDub.clip.name);
            Assert.Equal("Audios/effect_spell", page.audioEffect.clip.name);
            Go(page.ClickBack, "SchoolScene");
        }

        [Fact]
        public void InstalledAppOpensInThePhoneOtherwiseItsDetailsShow()
        {
            AppRecommend page = OpenRecommend();
            // The phone's install answer, sent the way the phone sends it; after it, slot 1 counts
            // as installed.
            GameManager.Instance.SendMessage("BackIsInstallation", "1&1");

            page.moreAnimas[1].GetComponent<Button>().onClick.Invoke();
            // An installed app opens through GoToScore with its package name and an empty download
            // URL.
            Assert.True(Called("GoToScore", "com.dorsavik.app.english", ""));
            AppRecommendButtonClick details = OpenDetails(page, 0);
            // Slot 0 shows the Math app's details with its start image.
            Assert.Equal(AppRecommendType.Math, details.appRecommendType);
            Assert.Equal("Sprites/20002", details.SrartImg.sprite.name);

            Tap(details, "btnBuy");
            // No app list was queued, so the buy button finds no app data and says so.
            Assert.Equal("未找到此应用的信息", Msg());
            Go(UnityEngine.Object.FindObjectOfType<AppRecommendDetails>().ClickBack, "AppRecommend");
        }

        [Fact]
        public void AppIsBoughtInTheMiniProgramOrOnItsWebPageAndDownloadedFromTheStore()
        {
            // One app entry with a web shop URL, a mini-program id and path, a package name and a
            // store download URL.
            Reply("v1/app/list", Ok("[{'app_id':'shuxue','h5_url':'https://shop.example/math','enable_mina':true,'mina_id':'gh_1','path':'p/a'," +
                "'package_name':'com.example.math','android_download_url':'https://store.example/math'}]"));
            AppRecommendButtonClick details = OpenDetails(OpenRecommend(), 0);

            Tap(details, "btnStart");
            // The start button asks the phone to open the store with the package and its download
            // URL.
            Assert.True(Called("GoToScore", "com.example.math", "https://store.example/math"));
            // While the phone reports the app as installed, buying launches the mini program with
            // the id and path from the entry.
            AndroidJavaObject.SetReply("IsInstalled", true);
            Tap(details, "btnBuy");
            Assert.True(Called("WXLaunchMiniProgram", "gh_1", "p/a"));
            AndroidJavaObject.ResetReplies();
            // With the replies reset, buying opens the gift scene on the entry's web URL instead.
            Go(() => Tap(details, "btnBuy"), "GiftScene");
            Assert.Equal("https://shop.example/math", ApplicationUtil.webviewUrl);
        }

        [Fact]
        public void TryingAnAppDownloadsItsLevelThenStartsIt()
        {
            // Writes a level archive under the test API directory, so the server can serve it at
            // res/2.zip. It holds only directory entries and an empty scene_1 file.
            string zip = Path.Combine(ApiDir, "res", "2.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(zip));
            using (ZipOutputStream stream = new ZipOutputStream(File.Create(zip)))
            {
                foreach (string entry in new[] { "Game/", "Game/resource_android/", "Game/resource_android/scene_1" })
                    stream.PutNextEntry(new ZipEntry(entry));
            }
            AppRecommendButtonClick details = OpenDetails(OpenRecommend(), 0);
            // The package list points res 2 at the archive above, with version 1.
            Reply("v1/res/package", Ok("[{'res_id':'2','level_file':'" + Api.BaseUrl + "res/2.zip','version':'1'}]"));

            Tap(details, "btnExperience");
            Engine.RunFrames(5);
            // The download panel under the Canvas is checked after this second tap.
            Tap(details, "btnExperience");
            Assert.NotNull(GameObject.Find("Canvas").transform.Find("AppLevelDownload(Clone)"));
            // Each polled frame also sleeps 2 ms, giving background work time while the test waits
            // for the math loader to become current. The limit is 2000.
            Assert.True(Engine.RunUntil(() => { Thread.Sleep(2); return LoadingCtrl.getInstance().GetCurrent() is MathHotPatchCtrl; }, 2000));

            // The service resolves where scene_1 of res 2 was unpacked; the file must exist and be
            // the scene the loader starts.
            string scene = RecommendResService.getInstance().GetAssetBundleFilePath(2, "scene_1");
            Assert.True(File.Exists(scene));
            Assert.Equal(scene, ((MathHotPatchCtrl)LoadingCtrl.getInstance().GetCurrent()).ScenePath);
            Assert.Equal(DownloadStatus.DownloadComplete, RecommendResService.getInstance().GetResInfo(2).DownloadStatus);
        }

        AppListUi OpenAppList()
        {
            StartGame();
            // Three apps. Only com.a has a status, a store URL and two images. The first entry
            // gets no card in the list.
            Reply("v1/app-family/list", Ok("[{'app_id':1,'package_name':'com.example.game','video_url':''},{'app_id':2,'package_name':'com.a','status':1," +
                "'video_url':'','android_download_url':'https://store.example/a','images1':['','']},{'app_id':3,'package_name':'com.b','video_url':''}]"));
            new GameObject("Main Camera", typeof(Camera));
            new GameObject("Video", typeof(UnityEngine.Video.VideoPlayer));
            AppListUi ui = Build<AppListUi>();
            // One sprite for both page-dot states, so the page control has something to show.
            ui.pageControl.spritePageOn = ui.pageControl.spritePageOff = Resources.Load<Sprite>("Sprites/dot");
            // The page view sits inside the picture page, and its ScrollRect gets a content object
            // for the pictures.
            ui.pageView.transform.SetParent(ui.ImgPage.transform);
            GameObject content = new GameObject("content", typeof(RectTransform));
            content.transform.SetParent(ui.pageView.transform);
            ui.pageView.gameObject.AddComponent<ScrollRect>().content = content.GetComponent<RectTransform>();
            Engine.RunFrames(5);
            return ui;
        }

        [Fact]
        public void AppListOffersTheOtherAppsInTheStore()
        {
            AppListUi ui = OpenAppList();
            Transform cards = ui.AppContent.transform;

            Assert.Equal(new[] { "com.a", "com.b" }, new[] { cards.GetChild(0).name, cards.GetChild(1).name });
            // com.b, which has no status in the reply, shows no download button.
            Assert.False(cards.Find("com.b/DownBt").gameObject.activeSelf);
            // All listed packages are checked for installation in a single phone call.
            Assert.True(Called("activityUtilsInvoke", "checkAppsInstall", "com.a", "com.b"));
            Tap(cards, "com.a/DownBt");
            Engine.RunFrames(2);
            // The download tap opens the store for com.a and sends a click statistic with
            // app_id=2.
            Assert.True(Called("activityUtilsInvoke", "goToScore", "com.a", "https://store.example/a", ""));
            Assert.Contains(Api.Requests, r => r.Path == "v1/stats/app-click" && r.Query.Contains("app_id=2"));
            // An install broadcast for com.a changes its button to the enter-app label.
            ui.SendMessage("InstallAppReceiverBroadcast", "com.a");
            Assert.Equal("进入应用", cards.Find("com.a/DownBt/Text").GetComponent<Text>().text);
        }

        [Fact]
        public void AppPicturesOpenAndBackReturnsToTheList()
        {
            AppListUi ui = OpenAppList();
            Button back = new GameObject("btnBack").AddComponent<Button>();
            // A back button wired to the page's own OnClick handler.
            back.onClick.AddListener(ui.OnClick);

            Tap(ui.AppContent.transform, "com.a/ImageBt");
            // Opening the pictures swaps the main page for the picture page, with one child per
            // image.
            Assert.True(ui.ImgPage.activeSelf && !ui.MainPage.activeSelf);
            Assert.Equal(2, ui.ImgPage.transform.GetChild(0).GetChild(0).childCount);
            back.onClick.Invoke();
            Assert.True(ui.MainPage.activeSelf && !ui.ImgPage.activeSelf);
            Engine.Step();
            Screen.width = 2160; // a 2:1 phone: height to width exactly 0.5
            try
            {
                Tap(ui.AppContent.transform, "com.a/ImageBt");
            }
            finally
            {
                // Restored in finally so a failing tap still leaves later tests at the usual
                // width.
                Screen.width = 1920;
            }
            // The 2:1 screen still shows both pictures.
            Assert.Equal(2, ui.ImgPage.transform.GetChild(0).GetChild(0).childCount);
            back.onClick.Invoke();
            // The first back returns to the list, and a second back from the list ends the Android
            // activity.
            back.onClick.Invoke();
            Assert.True(Called("finishActivity"));
        }

        [Fact]
        public void MorePageOffersDownloadsOpensInstalledAppsAndBlocksUnfinishedOnes()
        {
            StartGame();
            Reply("v1/app-family/list", Ok("[{'package_name':'com.a','status':true},{'package_name':'com.b','status':true," +
                "'android_download_url':'https://store.example/b'},{'package_name':'com.c','status':false}]"));
            // The reply is computed per call: only com.a is reported as installed.
            AndroidJavaObject.SetReply("isInstallPackageName", (Func<object[], object>)(args => (string)args[0] == "com.a"));
            MoreCtl more = null;
            OnScene("MoreScene", () => more = Build<MoreCtl>());
            Go(() => SceneManager.LoadScene("MoreScene"), "MoreScene");

            Func<string, string> label = app => more.AppContent.transform.Find(app + "/DownloadBtn/Text").GetComponent<Text>().text;
            // Installed, downloadable and unfinished apps each get their own label.
            Assert.Equal(new[] { "进入应用", "下载", "开发中" }, new[] { label("com.a"), label("com.b"), label("com.c") });
            // The unfinished app's button is disabled as well as relabelled.
            Assert.False(more.AppContent.transform.Find("com.c/DownloadBtn").GetComponent<Button>().enabled);
            Tap(more.AppContent.transform, "com.b/DownloadBtn");
            Assert.True(Called("activityUtilsInvoke", "goToScore", "com.b", "https://store.example/b", ""));
            // An install broadcast updates the label of the app just downloaded.
            more.SendMessage("InstallAppReceiverBroadcast", "com.b");
            Assert.Equal("进入应用", label("com.b"));
        }
    }
}
