using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using CCWrite;
using LanbetroCommom;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class OtherJobTests : GameTest
    {
        [Fact]
        public void PageViewPagesThroughItsContent()
        {
            GameObject view = new GameObject("pages");
            view.SetActive(false);
            ScrollRect scroll = view.AddComponent<ScrollRect>();
            scroll.content = new GameObject("content").AddComponent<RectTransform>();
            for (int i = 0; i < 3; i++)
            {
                GameObject page = new GameObject("page" + i);
                page.transform.SetParent(scroll.content, false);
                page.transform.localPosition = new Vector3(i * 1024, 0, 0);
            }
            PageView pageView = view.AddComponent<PageView>();
            view.SetActive(true);
            int changed = -1;
            pageView.OnPageChanged = index => changed = index;
            Engine.Step();

            pageView.BindingData();
            pageView.pageTo(2);

            Assert.Equal(2, changed);
            Assert.Equal(1f, scroll.normalizedPosition.x);
        }

        [Fact]
        public void ProtocolPageOpensInThePhoneAndCloses()
        {
            StartGame();
            GameObject page = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Protocol/ProtocolNewWebView"));
            ProtocolNewWebView webView = page.GetComponent<ProtocolNewWebView>();
            bool closed = false;
            webView.protocolURL = "https://portal.example/site/activity";
            webView.ActionClose = () => closed = true;

            webView.StartLoadWebView();
            page.transform.Find("btnClose").GetComponent<Button>().onClick.Invoke();
            Engine.Step();

            Assert.Contains(AndroidJavaObject.Calls, c => c.Args.Contains("https://portal.example/site/activity"));
            Assert.True(closed);
            Assert.True(page == null);
        }

        [Fact]
        public void RestScreenResetsPlayTimeBehindTheParentalGate()
        {
            StartGame();
            PlayerPrefs.SetInt(UserDefaultKey.TotalPlayTime, 3600);
            PlayerPrefs.SetInt(UserDefaultKey.InRest, 1);
            RestBehaviour rest = new GameObject("rest").AddComponent<RestBehaviour>();

            rest.OnClickCancel();
            Match question = Regex.Match(Find<Text>("ParentalgateUI/textQuestion").text, @"(\d) X (\d)");
            int answer = int.Parse(question.Groups[1].Value) * int.Parse(question.Groups[2].Value);
            Click("ParentalgateUI/btn" + answer / 10);
            Click("ParentalgateUI/btn" + answer % 10);
            Engine.RunFrames(5);

            Assert.Equal(0, PlayerPrefs.GetInt(UserDefaultKey.TotalPlayTime));
            Assert.Equal(0, PlayerPrefs.GetInt(UserDefaultKey.InRest));
        }

        [Fact]
        public void TracingAStrokeFillsItsProgressAndMovesToTheNext()
        {
            GameObject board = new GameObject("board");
            PainterProgressChecker checker = board.AddComponent<PainterProgressChecker>();
            DBAccess db = board.AddComponent<DBAccess>();
            db.dataCache.Add(new[] { new Vector3(-1, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 0, 0) });
            db.dataCache.Add(new[] { new Vector3(0, 1, 0), new Vector3(0, -1, 0) });
            checker.checkData = db.dataCache[0];
            Camera camera = new GameObject("camera").AddComponent<Camera>();
            camera.orthographic = true;
            camera.transform.position = new Vector3(0, 0, -10);

            checker.Drawing(camera.WorldToScreenPoint(new Vector3(-1, 0, 0)), camera);
            float half = checker.Progress;
            checker.Drawing(camera.WorldToScreenPoint(new Vector3(1, 0, 0)), camera);
            checker.EndDraw();
            bool finished;
            db.UpdateDB(checker, out finished);

            Assert.True(half > 0f && half < 1f);
            Assert.False(finished);
            Assert.Equal(db.dataCache[1], checker.checkData);
            Assert.Equal(0f, checker.Progress);
        }

        [Fact]
        public void QueueRunsItsItemsInOrderUntilStopped()
        {
            QueueThread queue = QueueThread.get_Proxy;
            ConcurrentQueue<string> ran = new ConcurrentQueue<string>();
            List<string> synced = new List<string>();
            ManualResetEventSlim gate = new ManualResetEventSlim();
            foreach (string mask in new[] { "a", "b", "c", "d" })
                queue.AddQueue(mask, () => { ran.Enqueue(mask); if (mask == "c") gate.Wait(); }, () => synced.Add(mask));
            QueueThread.QueueStart();

            Assert.True(SpinWait.SpinUntil(() => { Engine.Step(); return synced.Count == 2 && ran.Contains("c"); }, 5000));
            QueueThread.Stop();
            gate.Set();
            Thread.Sleep(200);
            Engine.RunFrames(5);

            Assert.Equal(new[] { "a", "b", "c" }, ran);
            Assert.Equal(new[] { "a", "b" }, synced);
        }
    }
}
