/*
 * Checks the launch flow and GameManager's shared popups against canned server replies registered
 * in the constructor. The launch test builds LaunchScene on load, follows it to MainScene, and
 * checks the requests, cache time, saved files and install date. It then launches again to see
 * that one GameManager remains and the stored date is kept. The other tests start the game, open
 * the message, confirm, loading, progress, parental-gate, back-button and network-alert panels,
 * and click their buttons. The last test checks that a repeated error is posted once.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameTest
    {
        public StartTests()
        {
            // level_list 11 is the value CacheTime.LevelList should hold after launch.
            Reply("v1/game/last-updated-at", "{\"err_code\":0,\"data\":{\"level_list\":11,\"res\":12}}");
            Reply("v1/res/last-updated-at", "{\"err_code\":0,\"data\":{\"res\":21,\"res_package\":22,\"app\":23}}");
            // The package name of this single app should end up in a saved data file, and launch
            // is also expected to ask the phone IsAppInstalled.
            Reply("v1/app/list", "{\"err_code\":0,\"data\":[{\"app_id\":\"english\",\"package_name\":\"com.example.english\"}]}");
            Reply("v1/app-exception/create", "{}");
        }

        [Fact]
        public void LaunchPlaysTheSplashThenOpensMainSceneWithOneGameManager()
        {
            // The handler stays registered, so the second LoadScene of LaunchScene is built the
            // same way.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "LaunchScene")
                    BuildLaunchScene();
            };
            Engine.Start("LaunchScene");
            LaunchBehaviour launch = UnityEngine.Object.FindObjectOfType<LaunchBehaviour>();
            // One step lets the launch behaviour start its dub and earth animation before they are
            // checked.
            Engine.Step();

            Assert.Equal("Audios/Launch/launch_dub", launch.audioDub.clip.name);
            Assert.True(launch.audioDub.isPlaying);
            Assert.Equal("1", launch.armatureEarth.animation.lastAnimationName);
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene", 300));
            // Extra frames let the launch requests finish before counting GameManagers and reading
            // the saved files.
            Engine.RunFrames(5);

            Assert.Single(UnityEngine.Object.FindObjectsOfType<GameManager>());
            // The first launch stores today's date in yyyy-MM-dd form.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), PlayerPrefs.GetString(UserDefaultKey.FirstInstallTime));
            Assert.Contains("v1/game/last-updated-at", RequestedPaths());
            Assert.Contains("v1/res/last-updated-at", RequestedPaths());
            Assert.Contains("v1/app/list", RequestedPaths());
            Assert.Equal(11, CacheTimeService.getInstance().CacheTime.LevelList);
            // Reads every file under DataDir as text and joins them, so the app list and app cache
            // time 23 can be found without knowing the file names.
            string saved = string.Join("\n", Directory.GetFiles(DataDir, "*", SearchOption.AllDirectories).Select(File.ReadAllText));
            Assert.Contains("com.example.english", saved);
            Assert.Contains("23", saved);
            Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "IsAppInstalled");

            // A second launch finds the kept GameManager and the stored install date.
            PlayerPrefs.SetString(UserDefaultKey.FirstInstallTime, "2020-01-01");
            SceneManager.LoadScene("LaunchScene");
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene", 300));
            Assert.Single(UnityEngine.Object.FindObjectsOfType<GameManager>());
            Assert.Equal("2020-01-01", PlayerPrefs.GetString(UserDefaultKey.FirstInstallTime));
        }

        [Fact]
        public void MessageAndConfirmBoxesShowTheirTextAndRunTheirCallbacks()
        {
            StartGame();
            bool cancelled = false, confirmed = false;

            // ShowMsg with a callback, anchor, button text and title shows only the cancel button,
            // labelled with the given text.
            GameManager.Instance.ShowMsg("没有网络", () => cancelled = true, TextAnchor.MiddleLeft, "好的", "标题");
            Assert.True(GameManager.Instance.HavePopupCanvas());
            Assert.Equal("没有网络", Find<Text>("PanelMessage/textMsg").text);
            Assert.Equal("标题", Find<Text>("PanelMessage/textTitle").text);
            Assert.Equal("好的", Find<Text>("PanelMessage/btnCancel/Text").text);
            Assert.False(Find<Transform>("PanelMessage/btnConfirm").gameObject.activeSelf);
            Click("PanelMessage/btnCancel");
            Assert.True(cancelled);
            Assert.False(Find<Transform>("PanelMessage").gameObject.activeSelf);

            // ShowConfirmBox falls back to the default title and button labels asserted below.
            // Confirming runs the callback and closes the popup canvas.
            GameManager.Instance.ShowConfirmBox("确定吗", () => confirmed = true);
            Assert.Equal("提示", Find<Text>("PanelMessage/textTitle").text);
            Assert.Equal("确定", Find<Text>("PanelMessage/btnConfirm/Text").text);
            Assert.Equal("取消", Find<Text>("PanelMessage/btnCancel2/Text").text);
            Click("PanelMessage/btnConfirm");
            Assert.True(confirmed);
            Assert.False(GameManager.Instance.HavePopupCanvas());

            // An empty message leaves the panel hidden.
            GameManager.Instance.ShowMsg("");
            Assert.False(Find<Transform>("PanelMessage").gameObject.activeSelf);
        }

        [Fact]
        public void LoadingAndProgressPanelsShowUpdateAndClose()
        {
            StartGame();
            bool stopped = false;
            // The progress panel's cancel button is expected to broadcast StopLevelQueue, and this
            // listener records it.
            Messenger.AddListener(MsgConst.StopLevelQueue, () => stopped = true);

            GameManager.Instance.ShowLoading("加载中");
            Assert.Equal("加载中", Find<Text>("PanelLoading/textTitle").text);
            Assert.True(GameManager.Instance.HavePopupCanvas());
            GameManager.Instance.HideLoading();
            Assert.False(GameManager.Instance.HavePopupCanvas());

            // With false as the last argument, the progress bar is shown and goLoading is hidden.
            GameManager.Instance.ShowProgress("下载", "第一关", false);
            GameManager.Instance.UpdateProgress(0.5f);
            Assert.Equal(0.5f, Find<Image>("PanelProgress/goProgressBarBg/imgProgressBar").fillAmount);
            Assert.True(Find<Transform>("PanelProgress/goProgressBarBg").gameObject.activeSelf);
            Assert.False(Find<Transform>("PanelProgress/goLoading").gameObject.activeSelf);
            Assert.True(GameManager.Instance.HavePopupCanvas());
            Click("PanelProgress/btnCancel");
            Assert.True(stopped);
            Assert.False(GameManager.Instance.HavePopupCanvas());
        }

        [Fact]
        public void ParentalGateRunsTheCorrectActionOnlyForTheRightProduct()
        {
            StartGame();
            string result = null;

            GameManager.Instance.ShowParentalgate(() => result = "correct", () => result = "cancel");
            // Uses the same digit scheme as AnswerGate: for example, 4 X 5 = 20 presses btn2 then
            // btn0.
            Match question = Regex.Match(Find<Text>("ParentalgateUI/textQuestion").text, @"(\d) X (\d)");
            int answer = int.Parse(question.Groups[1].Value) * int.Parse(question.Groups[2].Value);
            Click("ParentalgateUI/btn" + answer / 10);
            Click("ParentalgateUI/btn" + answer % 10);
            Engine.RunFrames(5);
            Assert.Equal("correct", result);
            Assert.False(GameManager.Instance.HavePopupCanvas());

            GameManager.Instance.ShowParentalgate(() => result = "correct", () => result = "cancel");
            question = Regex.Match(Find<Text>("ParentalgateUI/textQuestion").text, @"(\d) X (\d)");
            answer = int.Parse(question.Groups[1].Value) * int.Parse(question.Groups[2].Value);
            Click("ParentalgateUI/btn" + answer / 10);
            // (answer % 10 + 1) % 10 always differs from the units digit, so 0 becomes 1 and 9
            // becomes 0, and the answer is wrong.
            Click("ParentalgateUI/btn" + (answer % 10 + 1) % 10);
            Engine.RunFrames(5);
            Assert.Equal("cancel", result);

            result = null;
            GameManager.Instance.ShowParentalgate(() => result = "correct", () => result = "cancel");
            // The close button runs the cancel action.
            Click("ParentalgateUI/btnClose");
            Assert.Equal("cancel", result);
        }

        [Fact]
        public void BackButtonGoesBackPausesOrAsksToExit()
        {
            StartGame();
            int back = 0, reset = 0;

            // With true as the third argument, the button runs back at once and hides itself.
            GameManager.Instance.ShowBtnBack(() => back++, null, true);
            Click("btnGameBack");
            Assert.Equal(1, back);
            Assert.False(Find<Transform>("btnGameBack").gameObject.activeSelf);

            // With a reset action, the button pauses the game by setting timeScale to 0 and opens
            // PanelBack. Continue resumes, reset runs the reset action, and return runs back with
            // time restored to 1.
            GameManager.Instance.ShowBtnBack(() => back++, () => reset++);
            Click("btnGameBack");
            Assert.Equal(0f, Time.timeScale);
            Click("PanelBack(Clone)/btnContinue");
            Assert.Equal(1f, Time.timeScale);
            Engine.Step();
            Click("btnGameBack");
            Click("PanelBack(Clone)/btnReset");
            Assert.Equal(1, reset);
            Engine.Step();
            Click("btnGameBack");
            Click("PanelBack(Clone)/btnReturn");
            Assert.Equal(2, back);
            Assert.Equal(1f, Time.timeScale);

            // Without a reset action or the true flag, the button asks to confirm the exit, and
            // confirming runs back.
            GameManager.Instance.ShowBtnBack(() => back++, null);
            Click("btnGameBack");
            Assert.Equal("确定要退出吗？", Find<Text>("PanelMessage/textMsg").text);
            Click("PanelMessage/btnConfirm");
            Assert.Equal(3, back);
        }

        [Fact]
        public void NetworkAlertShowsOncePlaysItsSoundAndKeepsTheChoice()
        {
            StartGame();

            GameManager.Instance.ShowNetworkAlert("网络不好", "alert_key");
            // The second call with the same key must not add another alert. While shown, the key
            // holds 1, and the no-alert button sets it to 0.
            GameManager.Instance.ShowNetworkAlert("网络不好", "alert_key");
            Assert.Single(GameManager.Instance.GetComponentsInChildren<NetworkAlertBehaviour>());
            NetworkAlertBehaviour alert = GameManager.Instance.GetComponentInChildren<NetworkAlertBehaviour>();
            Assert.Equal("Audios/Common/network", alert.audioSource.clip.name);
            Assert.True(alert.audioSource.isPlaying);
            Assert.Equal(1, PlayerPrefs.GetInt("alert_key"));

            Click("NetworkAlert/btnNoAlertSetting");
            Assert.Equal(0, PlayerPrefs.GetInt("alert_key"));
            Click("NetworkAlert/btnConfirm");
            // Unity destroys objects at the end of a frame, so one step passes before the alert is
            // gone from GameObject.Find.
            Engine.Step();
            Assert.Null(GameObject.Find("NetworkAlert"));
        }

        [Fact]
        public void ErrorsAfterStartArePostedOnce()
        {
            StartGame();

            // Two identical errors must produce a single POST whose form body carries the message
            // with spaces encoded as %20.
            Debug.LogError("level file missing");
            Debug.LogError("level file missing");
            Engine.RunFrames(3);

            ApiServer.Server.Request[] posts = Api.Requests.Where(r => r.Path == "v1/app-exception/create").ToArray();
            Assert.Single(posts);
            Assert.Equal("POST", posts[0].Method);
            Assert.Contains("title=level%20file%20missing", posts[0].Body);
        }
    }
}
