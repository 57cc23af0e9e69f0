/*
 * Covers three smaller parts. The protocol web page and the rest screen's parental gate are driven
 * through their buttons. The QueueThread worker is checked for run order, for carrying on after a
 * throwing item, and for stopping and restarting with no second worker. The DelegateExtension
 * reflection helpers are checked to act on private members of the exact instance they are given.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class OtherJobTests : GameTest
    {
        [Fact]
        public void ProtocolPageOpensInThePhoneAndCloses()
        {
            StartGame();
            // Builds the page from its prefab, as the game shows it.
            GameObject page = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Protocol/ProtocolNewWebView"));
            ProtocolNewWebView webView = page.GetComponent<ProtocolNewWebView>();
            bool closed = false;
            // The URL must reach the phone unchanged; the assertion below looks for it among the
            // recorded Android call arguments.
            webView.protocolURL = "https://portal.example/site/activity";
            webView.ActionClose = () => closed = true;

            webView.StartLoadWebView();
            page.transform.Find("btnClose").GetComponent<Button>().onClick.Invoke();
            // One frame lets the destroy from the close button take effect, so the Unity null
            // check on the page holds.
            Engine.Step();

            Assert.Contains(AndroidJavaObject.Calls, c => c.Args.Contains("https://portal.example/site/activity"));
            Assert.True(closed);
            Assert.True(page == null);
        }

        [Fact]
        public void RestScreenResetsPlayTimeBehindTheParentalGate()
        {
            StartGame();
            // A full stored play time and the in-rest flag; both must be zero once the gate is
            // passed.
            PlayerPrefs.SetInt(UserDefaultKey.TotalPlayTime, 3600);
            PlayerPrefs.SetInt(UserDefaultKey.InRest, 1);
            RestBehaviour rest = new GameObject("rest").AddComponent<RestBehaviour>();

            // Cancelling the rest screen opens the parental gate instead of resetting anything
            // directly.
            rest.OnClickCancel();
            // The question has the form "a X b" with one-digit factors. For example, "7 X 8" gives
            // 56, so btn5 is tapped and then btn6. A product below ten, such as 2 X 3, taps btn0
            // and then btn6.
            Match question = Regex.Match(Find<Text>("ParentalgateUI/textQuestion").text, @"(\d) X (\d)");
            int answer = int.Parse(question.Groups[1].Value) * int.Parse(question.Groups[2].Value);
            Click("ParentalgateUI/btn" + answer / 10);
            Click("ParentalgateUI/btn" + answer % 10);
            Engine.RunFrames(5);

            Assert.Equal(0, PlayerPrefs.GetInt(UserDefaultKey.TotalPlayTime));
            Assert.Equal(0, PlayerPrefs.GetInt(UserDefaultKey.InRest));
        }

        [Fact]
        public void QueueRunsItsItemsInOrderPastAThrowingStepUntilStoppedThenGoesOn()
        {
            // Each item has a work action, run on the queue's worker thread, and a sync action,
            // which the test sees only after stepping the engine. Item b throws, and item c blocks
            // on the gate until released.
            QueueThread queue = QueueThread.get_Proxy;
            ConcurrentQueue<string> ran = new ConcurrentQueue<string>();
            List<string> synced = new List<string>();
            ManualResetEventSlim gate = new ManualResetEventSlim();
            foreach (string mask in new[] { "a", "b", "c", "d" })
                queue.AddQueue(mask, () => { ran.Enqueue(mask); if (mask == "b") throw new System.InvalidOperationException(mask); if (mask == "c") gate.Wait(); }, () => synced.Add(mask));
            QueueThread.QueueStart();

            // Waits, stepping the engine for the sync actions, until a and b have synced and c has
            // started its work. The limit is 5000.
            Assert.True(SpinWait.SpinUntil(() => { Engine.Step(); return synced.Count == 2 && ran.Contains("c"); }, 5000));
            // The stop is requested while c is still blocked, so it has to take effect on an item
            // that is in progress.
            QueueThread.Stop();
            gate.Set();
            // Gives the worker time to finish c and notice the stop before anything is checked.
            Thread.Sleep(200);
            Engine.RunFrames(5);

            // The throw in b did not end the queue, since c ran, and d did not run after the stop.
            Assert.Equal(new[] { "a", "b", "c" }, ran);
            // b's sync still ran despite its throw, while c, which finished after the stop, never
            // synced.
            Assert.Equal(new[] { "a", "b" }, synced);

            // Started again, it goes on with d; while e, the last, still runs, QueueStart starts no
            // second worker, and f waits for e.
            ManualResetEventSlim last = new ManualResetEventSlim();
            // Queued behind the still-pending d; e then blocks on last so a second QueueStart can
            // be tried while it runs.
            queue.AddQueue("e", () => { ran.Enqueue("e"); last.Wait(); }, () => synced.Add("e"));
            QueueThread.QueueStart();
            // Three syncs here means a, b and d.
            Assert.True(SpinWait.SpinUntil(() => { Engine.Step(); return synced.Count == 3 && ran.Contains("e"); }, 5000));
            queue.AddQueue("f", () => ran.Enqueue("f"), () => synced.Add("f"));
            QueueThread.QueueStart();
            Thread.Sleep(200);
            // f was added while e was running, and QueueStart did not start a second worker, so f
            // has not run yet.
            Assert.DoesNotContain("f", ran);
            last.Set();
            // Releasing e lets e and f both run and sync, giving five syncs in all.
            Assert.True(SpinWait.SpinUntil(() => { Engine.Step(); return synced.Count == 5; }, 5000));
            Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, ran);
            Assert.Equal(new[] { "a", "b", "d", "e", "f" }, synced);
        }

        /// <summary>
        /// A private method and a private field, reachable only by reflection; Count exposes the
        /// result.
        /// </summary>
        class Counter
        {
            int count;
            void Add(int n) => count += n;
            public int Count => count;
        }

        [Fact]
        public void PrivateMembersAreReachedOnTheObjectGivenEvenWhenItsTextMatchesAnother()
        {
            // Two instances with equal content, so any lookup that confused them would show in the
            // sums.
            Counter first = new Counter(), second = new Counter();
            DelegateExtension tool = DelegateExtension.reference;

            tool.InvokePrivateMethod(first, "Add", new object[] { 1 });
            tool.InvokePrivateMethod(second, "Add", new object[] { 2 });
            // Reads 1 back, adds 10 and writes 11 to first only.
            tool.SetValue(first, "count", tool.GetValue<int>(first, "count") + 10);
            // field_value returns the fields by name; second's count goes from 2 to 22.
            tool.SetValue(second, "count", tool.field_value<int>(second)["count"] + 20);

            Assert.Equal(new[] { 11, 22 }, new[] { first.Count, second.Count });
        }
    }
}
