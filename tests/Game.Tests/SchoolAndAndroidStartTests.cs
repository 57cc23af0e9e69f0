/*
 * Exercises the Android start path and the school menu through a simulated engine. Each test
 * scripts what the phone bridge returns, starts a scene, and checks the scene that becomes active,
 * the stored user and preferences, and the calls recorded on the mocked Android object. The
 * constructor registers canned server replies and a sceneLoaded handler that builds the camera and
 * components each scene needs, so scenes opened by the code under test also come up populated.
 * Dispose puts back the AppConst values captured in the field initializers and zeroes the
 * ApplicationUtil fields. Small helpers answer the parental gate, build the phone's user-info JSON
 * and look up the newest bridge call by method name.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DragonBones;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SchoolAndAndroidStartTests : GameTest
    {
        /// <summary>
        /// Bare user object with id 42 and a token. Tests give it to the phone mock as the
        /// getUserInfo reply, either alone or inside PhoneInfo, and every assertion on user id 42
        /// traces back to it.
        /// </summary>
        const string User = "{\"user_id\":42,\"user_token\":\"tk\",\"nickname\":\"Tom\"}";
        /// <summary>
        /// xUnit builds a new instance for each test, so these capture the global AppConst values
        /// before that test changes them, and Dispose restores them afterwards.
        /// </summary>
        readonly int channel = AppConst.channel_id_Android;
        readonly string brand = AppConst.DeviceBrand, tag = AppConst.ChannelTag_Android;
        readonly bool upload = AppConst.IsUpLoadException;

        public SchoolAndAndroidStartTests()
        {
            // Static state is shared across test instances, so it is zeroed here and again in
            // Dispose so that every test starts AndroidStartScene from state 0.
            AndroidStart.state = 0;
            // Marks the school as already visited so OpenSchool skips the first-visit guide.
            // FirstVisitPlaysTheGuideOnce sets this back to 0 to get the guide.
            PlayerPrefs.SetInt(UserDefaultKey.AlreadyLaunchSchool, 1);
            // The progress reply lists game 7 for user 42, which the school tests later check with
            // CompleteGame(7).
            Reply("v1/game/progress", "{\"err_code\":0,\"data\":{\"user_id\":42,\"data\":[{\"game_id\":7}]}}");
            Reply("v1/res/package", "{\"err_code\":0,\"data\":[]}");
            // A data value of 1 is what SchoolShowsTheLastSubject expects to find stored under
            // IsChinaClient.
            Reply("v1/server/china-client", "{\"err_code\":0,\"data\":1}");
            // Builds the objects for the two scenes each time they load, so scene switches made by
            // the code under test also get their camera and components, not just scenes the test
            // starts.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "AndroidStartScene")
                    BuildStart();
                if (scene.name == "SchoolScene")
                    BuildSchool();
            };
        }

        public override void Dispose()
        {
            AndroidStart.state = 0;
            AppConst.channel_id_Android = channel;
            AppConst.DeviceBrand = brand;
            AppConst.ChannelTag_Android = tag;
            AppConst.IsUpLoadException = upload;
            // Tests set these to choose the school's first subject and the gift page's return
            // route. Zeroing them keeps the next test on the default route.
            ApplicationUtil.LastTimeVisitSchoolIndex = ApplicationUtil.gifLastScene = 0;
            ApplicationUtil.needClearResources = false;
            ApplicationUtil.GoBackForWeb = ApplicationUtil.linkType = ApplicationUtil.webviewUrl = null;
            // One test starts in AutoRotation and the gift tests change orientation, so the
            // orientation is reset to landscape.
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            base.Dispose();
        }

        /// <summary>
        /// The camera stays inactive while AndroidStart is added and its gameObj is assigned. Unity
        /// defers Awake and OnEnable on an inactive object, so they only run after activation, when
        /// the reference is already filled in.
        /// </summary>
        static void BuildStart()
        {
            // CanvasPopup is where the welfare test later looks for the ProtocolNewWebView page.
            new GameObject("CanvasPopup", typeof(RectTransform), typeof(Canvas));
            GameObject camera = new GameObject("Main Camera", typeof(Camera));
            camera.SetActive(false);
            camera.AddComponent<AndroidStart>().gameObj = new GameObject("bg");
            camera.SetActive(true);
        }

        /// <summary>
        /// Uses the same inactive-then-activate pattern as BuildStart, so every SchoolBehaviour
        /// field is assigned before its Awake and OnEnable run.
        /// </summary>
        static void BuildSchool()
        {
            new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
            // btnMore must exist as an active object for SchoolShowsTheLastSubject to find it with
            // GameObject.Find.
            new GameObject("btnMore", typeof(RectTransform), typeof(Button));
            GameObject go = new GameObject("SchoolMainCamera", typeof(Camera));
            go.SetActive(false);
            SchoolBehaviour school = go.AddComponent<SchoolBehaviour>();
            school.earth = new GameObject("earth");
            school.earth.transform.position = new Vector3(0, -9, 0);
            // Anim reads the armature from lanbetro's transform, so lanbetro needs a
            // UnityArmatureComponent of its own.
            school.lanbetro = new GameObject("lanbetro", typeof(UnityArmatureComponent));
            school.audioEffect = go.AddComponent<AudioSource>();
            school.audioDub = go.AddComponent<AudioSource>();
            school.armatureEnglish = new GameObject("english").AddComponent<UnityArmatureComponent>();
            school.armatureMath = new GameObject("math").AddComponent<UnityArmatureComponent>();
            school.armatureChinese = new GameObject("chinese").AddComponent<UnityArmatureComponent>();
            school.armatureSpell = new GameObject("spell").AddComponent<UnityArmatureComponent>();
            go.SetActive(true);
        }

        /// <summary>
        /// Runs three frames after starting so the built objects have run their startup before
        /// FindObjectOfType looks for the behaviour.
        /// </summary>
        static SchoolBehaviour OpenSchool()
        {
            Engine.Start("SchoolScene");
            Engine.RunFrames(3);
            return UnityEngine.Object.FindObjectOfType<SchoolBehaviour>();
        }

        static bool Active(string name) => SceneManager.GetActiveScene().name == name;

        /// <summary>
        /// Returns the name of the last animation the DragonBones armature played. Tests compare it
        /// with the numeric names the school code uses.
        /// </summary>
        static string Anim(Component armature) => armature.GetComponent<UnityArmatureComponent>().animation.lastAnimationName;

        /// <summary>
        /// Takes the last matching call, so when a method is called more than once the newest
        /// arguments are checked. Returns null when the method was never called.
        /// </summary>
        static AndroidJavaObject.CallRecord Called(string method) => AndroidJavaObject.Calls.LastOrDefault(c => c.Method == method);

        static void Phone(string method, object reply) => AndroidJavaObject.SetReply(method, reply);

        /// <summary>
        /// Reads the single-digit product shown on the gate and presses the tens digit, then the
        /// units digit. For example, "7 X 8" gives 56, so btn5 then btn6 are pressed. "2 X 3" gives
        /// 6, so btn0 then btn6 are pressed.
        /// </summary>
        static void AnswerGate()
        {
            Match question = Regex.Match(Find<Text>("ParentalgateUI/textQuestion").text, @"(\d) X (\d)");
            int answer = int.Parse(question.Groups[1].Value) * int.Parse(question.Groups[2].Value);
            Click("ParentalgateUI/btn" + answer / 10);
            Click("ParentalgateUI/btn" + answer % 10);
        }

        /// <summary>
        /// Wrapper JSON that the phone returns from getUserInfo. It holds the user plus allow4G 1,
        /// timeInterval 30 and the given loadStyle and channelId, which the tests later find as
        /// stored preferences and the channel id.
        /// </summary>
        static string PhoneInfo(int loadStyle, int channelId) => "{\"allow4G\":1,\"userBean\":" + User + ",\"channelId\":" + channelId + ",\"channelTag\":\"store\","
            + "\"deviceBrand\":\"BBK K5\",\"loadStyle\":" + loadStyle + ",\"timeInterval\":30}";

        [Fact]
        public void PhoneAppHandsOverItsUserAndOpensTheSchool()
        {
            // loadStyle 0 with category -1 is expected to lead to SchoolScene.
            Phone("getUserInfo", PhoneInfo(0, 5));
            Phone("category_id", -1);
            Phone("isNeedUpLoadException", false);
            // Starts from AutoRotation so the assertion below shows that the start scene forces
            // LandscapeLeft.
            Screen.orientation = ScreenOrientation.AutoRotation;
            Engine.Start("AndroidStartScene");
            Assert.True(Engine.RunUntil(() => Active("SchoolScene"), 60));
            Assert.Equal(42, Membership.Instance.UserId);
            Assert.Equal("Tom", Membership.Instance.Nickname);
            Assert.Equal(1, PlayerPrefs.GetInt(UserDefaultKey.DownloadAllow4G));
            Assert.Equal(30, PlayerPrefs.GetInt(UserDefaultKey.TimeSpan));
            // This value comes from channelId in PhoneInfo. The field initializers kept the old
            // value so Dispose can restore it.
            Assert.Equal(5, AppConst.channel_id_Android);
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            Assert.False(AppConst.IsUpLoadException);
        }

        /// <summary>
        /// Each row pairs the phone values with the first scene expected. loadStyle 0 with category
        /// 3 opens LevelScene and stores category 3. Category -13 opens OrderScene. loadStyle 3
        /// opens OrderScene even with category 3.
        /// </summary>
        [Theory]
        [InlineData(0, 3, 2, "LevelScene")]
        [InlineData(0, -13, 13, "OrderScene")]
        [InlineData(3, 3, 2, "OrderScene")]
        public void PhoneValuesChooseTheFirstScene(int loadStyle, int category, int channelId, string sceneName)
        {
            Phone("getUserInfo", PhoneInfo(loadStyle, channelId));
            Phone("category_id", category);
            Engine.Start("AndroidStartScene");
            Assert.True(Engine.RunUntil(() => Active(sceneName), 60));
            // Only LevelScene carries a category to check.
            if (sceneName == "LevelScene")
                Assert.Equal(3, LevelService.getInstance().CategoryId);
        }

        [Fact]
        public void UserInfoIsTheUserOrAWrapperAndAnythingElseLogsOut()
        {
            AndroidMonoBehaviour bridge = new GameObject("bridge").AddComponent<AndroidMonoBehaviour>();
            // The bare user object is accepted and returns 0. A wrapper without a user, or text
            // that is not JSON, must leave the user logged out.
            Assert.Equal(0, bridge.SetUserInfo(User));
            Assert.Equal(42, Membership.Instance.UserId);
            bridge.SetUserInfo("{\"allow4G\":0}");
            Assert.False(Membership.Instance.IsLogin);
            // A user id stored before the bad input shows that the invalid text logs out rather
            // than falling back to the stored id.
            PlayerPrefs.SetInt(UserDefaultKey.UserId, 9);
            bridge.SetUserInfo("no user");
            Assert.False(Membership.Instance.IsLogin);
        }

        [Fact]
        public void PhoneWithNoUserStartsLoggedOut()
        {
            // No getUserInfo reply is set, so the stored id 9 alone must not count as a login.
            PlayerPrefs.SetInt(UserDefaultKey.UserId, 9);
            Engine.Start("AndroidStartScene");
            Assert.False(Membership.Instance.IsLogin);
        }

        [Fact]
        public void WelfareButtonOpensTheWelfarePageAndClosingFinishes()
        {
            // loadStyle 2 with channel 13 opens the welfare web page under CanvasPopup after a
            // single step.
            Phone("getUserInfo", PhoneInfo(2, 13));
            Engine.Start("AndroidStartScene");
            Engine.Step();
            Transform page = GameObject.Find("CanvasPopup").transform.Find("ProtocolNewWebView(Clone)");
            Assert.Equal("福利中心", page.GetComponent<ProtocolNewWebView>().titleText.text);
            // The URL carries channel 13 and user 42 from PhoneInfo.
            Assert.Equal("https://portal.example/site/activity?channel_id=13&user_id=42", Called("ShowX5Webview").Args[0]);
            // GameObject.Find returns null for a destroyed or inactive object, and
            // UnityEngine.Object's bool conversion turns that null into false.
            Assert.False(GameObject.Find("bg"));
            page.Find("btnClose").GetComponent<Button>().onClick.Invoke();
            // Closing the page asks the phone to finish the activity while the start scene stays
            // active.
            Assert.NotNull(Called("finishActivity"));
            Assert.True(Active("AndroidStartScene"));
        }

        [Fact]
        public void MorePageStyleMakesTheGameManagerAndOpensMoreScene()
        {
            // loadStyle 1 switches to MoreScene within one step and creates a GameObject named
            // GameManager that holds the manager component.
            Phone("getUserInfo", PhoneInfo(1, 2));
            Engine.Start("AndroidStartScene");
            Engine.Step();
            Assert.True(Active("MoreScene"));
            Assert.NotNull(GameObject.Find("GameManager").GetComponent<GameManager>());
        }

        [Fact]
        public void SchoolShowsTheLastSubjectAndRefreshesTheUser()
        {
            // Index 1 selects the subject the assertions describe: the globe at 90 degrees,
            // lanbetro at the listed position and dub clip 4.
            ApplicationUtil.LastTimeVisitSchoolIndex = 1;
            Phone("getUserInfo", User);
            Phone("isRobotNeedMoreApp", true);
            SchoolBehaviour school = OpenSchool();
            // The last argument, 3, is the decimal precision of the float comparison.
            Assert.Equal(90f, school.earth.transform.localEulerAngles.z, 3);
            Assert.Equal(new Vector3(7.88f, 0.55f, 0), school.lanbetro.transform.localPosition);
            Assert.Equal("Audios/School/school_dub_4", school.audioDub.clip.name);
            Assert.True(GameObject.Find("btnMore"));
            // Game 7 comes from the progress reply registered in the constructor, which shows the
            // user refresh fetched progress.
            Assert.True(ProgressService.getInstance().CompleteGame(7));
            Assert.Contains("v1/res/package", RequestedPaths());
            Assert.Equal(1, PlayerPrefs.GetInt(UserDefaultKey.IsChinaClient));
            // Waits up to 200 for lanbetro to play one of the idle animations named 3 to 7.
            Assert.True(Engine.RunUntil(() => new[] { "3", "4", "5", "6", "7" }.Contains(Anim(school.lanbetro.transform)), 200));
        }

        [Fact]
        public void FirstVisitPlaysTheGuideOnce()
        {
            // A value of 0 marks a first visit, which is expected to play the guide dub and
            // animation 8 and then set the flag to 1 so the guide does not repeat.
            PlayerPrefs.SetInt(UserDefaultKey.AlreadyLaunchSchool, 0);
            SchoolBehaviour school = OpenSchool();
            Assert.Equal("Audios/School/school_guide", school.audioDub.clip.name);
            Assert.Equal("8", Anim(school.lanbetro.transform));
            Assert.Equal(1, PlayerPrefs.GetInt(UserDefaultKey.AlreadyLaunchSchool));
        }

        [Fact]
        public void ArrowsTurnTheGlobeToTheNextSubject()
        {
            SchoolBehaviour school = OpenSchool();
            // From the default subject, ClickPre turns the globe to 270 degrees with dub 3 and the
            // Chinese armature playing 3. ClickNext then gives dub 2 and the English armature
            // playing 1. RunUntil waits on the dub clip because the turn spans frames.
            school.ClickPre();
            Assert.True(Engine.RunUntil(() => school.audioDub.clip.name == "Audios/School/school_dub_3", 100));
            Assert.Equal(270f, school.earth.transform.localEulerAngles.z, 3);
            Assert.Equal(new Vector3(-7.84f, -0.42f, 0), school.lanbetro.transform.localPosition);
            Assert.Equal("3", Anim(school.armatureChinese));
            school.ClickNext();
            Assert.True(Engine.RunUntil(() => school.audioDub.clip.name == "Audios/School/school_dub_2", 100));
            Assert.Equal("1", Anim(school.armatureEnglish));
        }

        [Fact]
        public void VipAsksThePhoneToLogInAndTheLoginBringsTheProgress()
        {
            SchoolBehaviour school = OpenSchool();
            // With no user set, the VIP button asks the phone to show its login page and passes
            // the camera's object name. No popup canvas opens in the game.
            school.ClickVip();
            Assert.Equal("SchoolMainCamera", Called("showLogin").Args[0]);
            Assert.False(GameManager.Instance.HavePopupCanvas());
            Phone("getUserInfo", User);
            // Simulates the phone finishing the login: it answers getUserInfo and sends
            // LoginSuccessCallback by name to that object, as the bridge would.
            GameObject.Find("SchoolMainCamera").SendMessage("LoginSuccessCallback", "");
            // Three frames let the refreshed user and the progress reply arrive.
            Engine.RunFrames(3);
            Assert.Equal(42, Membership.Instance.UserId);
            Assert.True(ProgressService.getInstance().CompleteGame(7));
        }

        /// <summary>
        /// Rows with gate set to true pass the parental gate before their page opens. The More
        /// button opens AppRecommend without a gate.
        /// </summary>
        [Theory]
        [InlineData("ClickVip", "OrderScene", true)]
        [InlineData("ClickActivity", "ActivityScene", true)]
        [InlineData("ClickMore", "AppRecommend", false)]
        public void SchoolButtonsOpenTheirPages(string button, string sceneName, bool gate)
        {
            Phone("getUserInfo", User);
            // SendMessage calls the named method on the object's components, the same way the UI
            // buttons reach them.
            OpenSchool().SendMessage(button);
            if (gate)
                AnswerGate();
            Assert.True(Engine.RunUntil(() => Active(sceneName), 300));
        }

        [Fact]
        public void LogoutForgetsTheUser()
        {
            Phone("getUserInfo", User);
            // Logging out clears the user and shows the logout message in PanelMessage.
            OpenSchool().ClickLoginout();
            Assert.False(Membership.Instance.IsLogin);
            Assert.Equal("登录退出成功", Find<Text>("PanelMessage/textMsg").text);
        }

        [Fact]
        public void BackFromTheSchoolFinishesTheActivity()
        {
            Phone("getUserInfo", User);
            Phone("category_id", -1);
            Engine.Start("AndroidStartScene");
            Assert.True(Engine.RunUntil(() => Active("SchoolScene"), 60));
            // Going back from a school reached through the start scene must finish the activity
            // and leave AndroidStartScene active.
            UnityEngine.Object.FindObjectOfType<SchoolBehaviour>().ClickBack();
            Assert.True(Engine.RunUntil(() => Called("finishActivity") != null, 60));
            Assert.True(Active("AndroidStartScene"));
        }

        /// <summary>
        /// The VerticalShareCtl and Share fields are assigned before Engine.Step, so the page's
        /// startup in that step sees them.
        /// </summary>
        static GiftCtl OpenGiftPage()
        {
            GameObject page = new GameObject("GiftCtl");
            GiftCtl gift = page.AddComponent<GiftCtl>();
            gift.vsCtl = page.AddComponent<VerticalShareCtl>();
            gift.share = page.AddComponent<Share>();
            Engine.Step();
            return gift;
        }

        [Fact]
        public void GiftPageSharesTheInviteCodeTheServerMakes()
        {
            PlayerPrefs.SetInt(UserDefaultKey.UserId, 42);
            PlayerPrefs.SetString(UserDefaultKey.InviteUrl, "https://portal.example/invite?a=1");
            // With linkType invite, the page turns portrait and opens the stored invite URL with
            // user id, platform and app version appended.
            ApplicationUtil.linkType = "invite";
            // A real 4x4 PNG, so the bytes written to gift.png can be compared byte for byte with
            // the bytes served.
            byte[] png = new Texture2D(4, 4).EncodeToPNG();
            Reply("mina/promotion/gen-invite-qr", "{\"err_code\":0,\"data\":\"" + Convert.ToBase64String(png) + "\"}");
            OpenGiftPage();
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            Assert.Equal("https://portal.example/invite?a=1&user_id=42&platform=android&framework_ver=" + Application.version, Called("ShowX5Webview").Args[0]);
            // The web page reports uid 77 and then share target 2. The QR request must send
            // invite_id=77 first, save the decoded image under GameShare and pass its path to
            // qqShare.
            GameObject.Find("GiftCtl").SendMessage("AndroidGetUid", "77");
            GameObject.Find("GiftCtl").SendMessage("AndroidGotoShare", "2");
            Assert.True(Engine.RunUntil(() => Called("qqShare") != null, 10));
            // TrimStart drops a leading '?' in case Query keeps it.
            Assert.StartsWith("invite_id=77&", Api.Requests.Single(r => r.Path == "mina/promotion/gen-invite-qr").Query.TrimStart('?'));
            Assert.Equal(png, File.ReadAllBytes(Path.Combine(DataDir, "GameShare", "gift.png")));
            Assert.Equal(new object[] { "2", DataDir + "/GameShare/gift.png", "", "", "" }, Called("qqShare").Args);
            Assert.NotNull(Called("CloseShareLoading"));
        }

        [Fact]
        public void GiftShareErrorShowsTheServersMessageInThePage()
        {
            // A nonzero err_code must show err_msg on the web page and skip the share.
            Reply("mina/promotion/gen-invite-qr", "{\"err_code\":5,\"err_msg\":\"活动已结束\"}");
            GiftCtl gift = OpenGiftPage();
            gift.AndroidGotoShare("0");
            Engine.RunFrames(3);
            Assert.Equal("活动已结束", Called("WebShowLoadError").Args[0]);
            Assert.Null(Called("weChatShare"));

            // Port 1 on loopback normally has no listener, so the request fails to connect and the
            // connection-failure text is expected.
            AppConst.ApiHost = "http://127.0.0.1:1/";
            gift.AndroidGotoShare("0");
            Engine.RunFrames(3);
            Assert.Equal("连接服务器失败，请检查网络连接是否正常", Called("WebShowLoadError").Args[0]);
        }

        /// <summary>
        /// gifLastScene 1 returns to VipScene and 2 returns to ActivityListScene. With 0, the
        /// GoBackForWeb name is loaded directly. Every row expects landscape auto-rotation without
        /// portrait and gifLastScene reset to 0.
        /// </summary>
        [Theory]
        [InlineData(1, null, "VipScene")]
        [InlineData(2, null, "ActivityListScene")]
        [InlineData(0, "AppRecommendDetails", "AppRecommendDetails")]
        public void GiftPageGoesBackWhereItCameFromInLandscape(int lastScene, string backScene, string sceneName)
        {
            ApplicationUtil.webviewUrl = "https://portal.example/app";
            ApplicationUtil.gifLastScene = lastScene;
            ApplicationUtil.GoBackForWeb = backScene;
            OpenGiftPage();
            Assert.Equal("https://portal.example/app", Called("ShowX5Webview").Args[0]);
            GameObject.Find("GiftCtl").SendMessage("GoBack", "");
            Engine.Step();
            Assert.True(Active(sceneName));
            Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
            Assert.False(Screen.autorotateToPortrait);
            Assert.Equal(0, ApplicationUtil.gifLastScene);
        }

        [Fact]
        public void SharePanelSendsTheLinkOrImageToTheChosenApp()
        {
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
            Share share = canvas.AddComponent<Share>();
            // Share(Clone) is the panel instantiated under the canvas. This lambda finds one of
            // its buttons by name.
            Func<string, Button> button = name => canvas.transform.Find("Share(Clone)/" + name).GetComponent<Button>();
            share.ShowShareUrlUI(canvas, "https://x.example/a", "T", "D", "https://x.example/t.png");
            button("wxpyq").onClick.Invoke();
            // The URL panel sends type 1 with the url, title, description and thumbnail. The
            // moments button adds a trailing 1, while qq sends no flag.
            Assert.Equal(new object[] { "1", "https://x.example/a", "T", "D", "https://x.example/t.png", "1" }, Called("weChatShare").Args);
            button("qq").onClick.Invoke();
            Assert.Equal(new object[] { "1", "https://x.example/a", "T", "D", "https://x.example/t.png" }, Called("qqShare").Args);
            button("choose").onClick.Invoke();
            Assert.False(button("choose").gameObject.activeInHierarchy);
            // The image panel sends type 2 with blank text fields and a trailing 0 for the friend
            // button. Unlike choose, the wxpy button stays visible after the click.
            share.ShowShareImageUI(canvas, "/img.png");
            button("wxpy").onClick.Invoke();
            Assert.True(button("wxpy").gameObject.activeInHierarchy);
            Assert.Equal(new object[] { "2", "/img.png", "", "", "", "0" }, Called("weChatShare").Args);
        }

        [Fact]
        public void GoMainSceneHidesTheBackButtonAndOpensMainLoading()
        {
            StartGame();
            // The back button is shown first so the test can check that GoMainScene(true) hides
            // it, loads MainLoadingScene and sets needClearResources.
            GameManager.Instance.ShowBtnBack(() => { }, null, true);
            ApplicationUtil.GoMainScene(true);
            Engine.Step();
            Assert.True(Active("MainLoadingScene"));
            Assert.False(Find<Transform>("btnGameBack").gameObject.activeSelf);
            Assert.True(ApplicationUtil.needClearResources);
        }
    }
}
