/*
 * Tests the scene loading queue. LoadingCtrl holds scene controllers queued with AddScene, and
 * GoLoading starts the next one through TransitionScene while a loading cover object hangs under
 * GameManager. That cover is removed only after the target scene is active. The constructor
 * records every loaded scene name and every log message, so tests can check load order and the
 * hot-patch DLL script's output. Other tests cover a downloaded level whose DLL domain and bundles
 * are loaded and then released, the failure messages when parts of a level are missing, video
 * scenes that skip missing files, and scenes that wait for an explicit LoadSceneComplete message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class LoaderTests : GameTest
    {
        /// <summary>
        /// Scene names in load order, filled by the sceneLoaded handler. Tests compare it with the
        /// expected sequence, which includes every TransitionScene.
        /// </summary>
        readonly List<string> scenes = new List<string>();
        /// <summary>
        /// Every log message text, so lines printed by the DLL script can be checked.
        /// </summary>
        readonly List<string> logs = new List<string>();

        public LoaderTests()
        {
            StartGame();
            SceneManager.sceneLoaded += (scene, mode) => scenes.Add(scene.name);
            Application.logMessageReceived += (condition, stack, type) => logs.Add(condition);
        }

        static bool ActiveScene(string name)
        {
            return SceneManager.GetActiveScene().name == name;
        }

        static LoadPackageSceneCtrl Package(string sceneName)
        {
            // A controller for a packaged scene, chosen by name; the queue tests add several of
            // them to check ordering.
            return new LoadPackageSceneCtrl { sceneName = sceneName };
        }

        /// <summary>A downloaded level 7 with its bundles and, when asked, its hot-patch DLL.</summary>
        static void WriteLevel(bool withDll)
        {
            // Level 7's folder gets one-byte scene_1 and levelresources files, the two bundles
            // counted while the level runs.
            Directory.CreateDirectory(PathHelper.GetResourcePath(7));
            File.WriteAllBytes(PathHelper.GetResourceFilePath(7, "scene_1"), new byte[] { 1 });
            File.WriteAllBytes(PathHelper.GetResourceFilePath(7, "levelresources"), new byte[] { 2 });
            if (withDll)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(PathHelper.GetLevelDllPath(7)));
                // The DLL comes from the test output's HotPatch folder. Without it, the level load
                // reports LoadAssemblyFail.
                File.Copy(Path.Combine(AppContext.BaseDirectory, "HotPatch", "LanbetroProject.dll"), PathHelper.GetLevelDllPath(7));
            }
            // Later LoadFirstScene calls load level 7 through this static.
            LevelSceneHelper.GameId = 7;
        }

        /// <summary>The level scene's object that runs a DLL script, as the scene data would make it.</summary>
        void BuildLevelSceneOnLoad()
        {
            // Adds the hero when scene_1 loads. The object stays inactive while its script name
            // and parameters are set and is activated last, so the DLL script starts with greeting
            // set to hi.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name != "scene_1")
                    return;
                GameObject hero = new GameObject("Hero");
                hero.SetActive(false);
                LanbetroMonoBehaviour behaviour = hero.AddComponent<LanbetroMonoBehaviour>();
                behaviour.scriptName = "LevelScript";
                behaviour.valueParams = new[] { new ValueParam { name = "greeting", value = "hi" } };
                behaviour.objectParams = new ObjectParam[0];
                hero.SetActive(true);
            };
        }

        [Fact]
        public void PackageSceneLoadsThroughTheTransition()
        {
            PackageSceneHelper.LoadScene("LevelScene");

            // Right after the call, the loader is busy and its Loading1 cover is already under
            // GameManager.
            Assert.True(LoadingCtrl.getInstance().IsLoading);
            Assert.NotNull(GameManager.Instance.transform.Find("Loading1"));
            Assert.True(Engine.RunUntil(() => ActiveScene("LevelScene"), 300));
            // The load passes through TransitionScene before the target scene.
            Assert.Equal(new[] { "TransitionScene", "LevelScene" }, scenes);
            Assert.True(Engine.RunUntil(() => GameManager.Instance.transform.Find("Loading1") == null, 300));
            Assert.False(LoadingCtrl.getInstance().IsLoading);
        }

        [Theory]
        [InlineData(LoadingType.Transition1)]
        [InlineData(LoadingType.TransitionSpell)]
        [InlineData(LoadingType.TransitionMath)]
        [InlineData(LoadingType.TransitionGame)]
        [InlineData(LoadingType.TransitionLesson)]
        [InlineData(LoadingType.TransitionEnglish)]
        public void EachTransitionCoversTheLoadAndGoes(LoadingType type)
        {
            // Each loading type has its own cover, found under GameManager by the enum value's
            // name.
            LoadingCtrl.getInstance().AddScene(new LoadBackSceneCtrl { BackSceneName = "AppRecommend", LoadSceneType = type });

            LoadingCtrl.getInstance().GoLoading();
            Assert.NotNull(GameManager.Instance.transform.Find(type.ToString()));
            Assert.True(Engine.RunUntil(() => ActiveScene("AppRecommend"), 600));
            Assert.True(Engine.RunUntil(() => GameManager.Instance.transform.Find(type.ToString()) == null, 600));
            Assert.Equal(new[] { "TransitionScene", "AppRecommend" }, scenes);
        }

        [Fact]
        public void DownloadedLevelRunsItsDllScriptAndGoesBack()
        {
            // Writes level 7 with its DLL and adds the scene_1 hero builder before the load
            // starts.
            WriteLevel(true);
            BuildLevelSceneOnLoad();

            LevelSceneHelper.LoadFirstScene();
            Assert.True(Engine.RunUntil(() => ActiveScene("scene_1"), 300));
            // Three frames are enough for the script to log Update at least twice.
            Engine.RunFrames(3);

            Assert.Contains("LevelScript Start hi on Hero", logs);
            Assert.True(logs.Count(l => l == "LevelScript Update") >= 2);
            // What the engine sends when the hero's character controller runs into a collider.
            GameObject.Find("Hero").SendMessage("OnControllerColliderHit", new ControllerColliderHit());
            Assert.Contains("LevelScript hit", logs);
            // While the level runs, the DLL domain is ready, iTweenUtil's parameterless
            // constructor is among its redirected methods, and both bundles are loaded.
            Assert.True(AppDomainBll.getInstance().IsReady);
            Assert.Contains(typeof(iTweenUtil).GetConstructor(Type.EmptyTypes), AppDomainBll.getInstance().GetAppdomain().RedirectMap.Keys);
            Assert.Equal(2, AssetBundle.GetAllLoadedAssetBundles().Count());

            // Back is clicked only after the cover is gone, and the message panel's confirm then
            // leads back to the map.
            Assert.True(Engine.RunUntil(() => GameManager.Instance.transform.Find("Loading1") == null, 300));
            Click("btnGameBack");
            Click("PanelMessage/btnConfirm");
            Assert.True(Engine.RunUntil(() => ActiveScene("LevelScene"), 300));

            // Returning to the map unloads both bundles and releases the domain.
            Assert.Empty(AssetBundle.GetAllLoadedAssetBundles());
            Assert.False(AppDomainBll.getInstance().IsReady);
            Assert.Null(AppDomainBll.getInstance().GetAppdomain());
        }

        [Fact]
        public void LevelWithoutItsDllOrBundleSaysSoAndGoesBackToTheMap()
        {
            List<string> failures = new List<string>();
            // These listeners record the order in which the failure messages fire.
            Messenger.AddListener(MsgConst.LoadAssemblyFail, () => failures.Add("dll"));
            Messenger.AddListener(MsgConst.LoadSceneBundleFail, () => failures.Add("bundle"));
            WriteLevel(false);

            LevelSceneHelper.LoadFirstScene();
            Assert.True(Engine.RunUntil(() => !LoadingCtrl.getInstance().IsLoading, 300));

            // With both bundle files present but no DLL, only the dll failure fires, scene_1 never
            // loads, and the panel shows the load-failed text.
            Assert.Equal(new[] { "dll" }, failures);
            Assert.DoesNotContain("scene_1", scenes);
            Assert.Equal("关卡加载失败", Find<UnityEngine.UI.Text>("PanelMessage/textMsg").text);
            // Cancel returns to LevelScene and ends the load.
            Click("PanelMessage/btnCancel");
            Assert.True(Engine.RunUntil(() => ActiveScene("LevelScene") && !LoadingCtrl.getInstance().IsLoading, 300));

            // With scene_1 deleted, the second try adds only bundle and no second dll failure, so
            // the missing bundle stops the load before the DLL is tried.
            File.Delete(PathHelper.GetResourceFilePath(7, "scene_1"));
            LevelSceneHelper.LoadFirstScene();
            Assert.True(Engine.RunUntil(() => !LoadingCtrl.getInstance().IsLoading, 300));
            Assert.Equal(new[] { "dll", "bundle" }, failures);
        }

        [Fact]
        public void SceneChangeWhileTheLastCoverSlidesAwayGoesAhead()
        {
            PackageSceneHelper.LoadScene("LevelScene");
            // Even after LevelScene is active and loading has ended, the Loading1 cover is still
            // present while it slides away.
            Assert.True(Engine.RunUntil(() => ActiveScene("LevelScene") && !LoadingCtrl.getInstance().IsLoading, 300));
            Assert.NotNull(GameManager.Instance.transform.Find("Loading1"));

            // A new load started during that slide must still reach OrderScene, and the cover must
            // still go away.
            PackageSceneHelper.LoadScene("OrderScene");
            Assert.True(Engine.RunUntil(() => ActiveScene("OrderScene"), 300));
            Assert.True(Engine.RunUntil(() => GameManager.Instance.transform.Find("Loading1") == null, 300));
        }

        [Fact]
        public void VideoScenesGoOnPastMissingVideosToAMissingEndVideosOffer()
        {
            List<string> played = new List<string>();
            RecommendVideo video = null;
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                // Each load of the video scene builds its objects and records the file name of
                // every video that starts.
                if (scene.name == "RecommendVideoScene")
                    (video = LessonTests.BuildVideoScene()).videoPlayer.Events.AddListener((player, e, error) =>
                    {
                        if (e == RenderHeads.Media.AVProVideo.MediaPlayerEvent.EventType.Started)
                            played.Add(Path.GetFileName(player.m_VideoPath));
                    });
            };
            AppRecommendHelper.appType = AppRecommendType.Spell;
            // Only a, b and c exist; gone.mp4 and trailer.mp4 are never written.
            foreach (string name in new[] { "a.mp4", "b.mp4", "c.mp4" })
                File.WriteAllBytes(Path.Combine(DataDir, name), new byte[] { 1 });
            // Builds a video scene controller for the given files under DataDir that waits for an
            // explicit end of load.
            Func<string[], LoadVideoSceneCtrl> videos = names => new LoadVideoSceneCtrl
            {
                VideoSceneName = "RecommendVideoScene", AutoTranstion = false,
                VideoList = names.Select(n => Path.Combine(DataDir, n)).ToList(), VideoNameList = names
            };
            LoadingCtrl loader = LoadingCtrl.getInstance();
            // Three scenes are queued: one with only a missing video, one with a missing video
            // followed by three present ones, and a final one whose only video is missing.
            loader.AddScene(videos(new[] { "gone.mp4" }));
            loader.AddScene(videos(new[] { "gone.mp4", "a.mp4", "b.mp4", "c.mp4" }));
            LoadVideoSceneCtrl end = videos(new[] { "trailer.mp4" });
            loader.AddScene(end);

            loader.GoLoading();
            // Only a, b and c play, in that order. The last scene ends with its download button
            // shown and the load finished, and it stays the current controller.
            Assert.True(Engine.RunUntil(() => played.Count == 3 && video.btnDownload.activeSelf && !loader.IsLoading, 1200));
            Assert.Equal(new[] { "a.mp4", "b.mp4", "c.mp4" }, played);
            Assert.Same(end, loader.GetCurrent());
        }

        [Fact]
        public void NextGoLoadingDropsTheCurrentSceneAndLoadsTheNextQueued()
        {
            LoadingCtrl loader = LoadingCtrl.getInstance();
            LoadPackageSceneCtrl first = Package("A");
            loader.AddScene(first);
            loader.AddScene(Package("B"));

            // The second call comes while A is still loading and does not start B. A stays
            // current.
            loader.GoLoading();
            loader.GoLoading();
            Assert.True(Engine.RunUntil(() => ActiveScene("A"), 300));
            Assert.Same(first, loader.GetCurrent());
            Assert.True(Engine.RunUntil(() => GameManager.Instance.transform.Find("Loading1") == null, 300));

            // Once A's cover is gone, the next call drops A and loads B through another
            // transition.
            loader.GoLoading();
            Assert.True(Engine.RunUntil(() => ActiveScene("B"), 300));
            Assert.Equal(new[] { "TransitionScene", "A", "TransitionScene", "B" }, scenes);
        }

        [Fact]
        public void RemoveSceneDropsEverythingQueued()
        {
            LoadingCtrl loader = LoadingCtrl.getInstance();
            loader.AddScene(Package("A"));
            loader.AddScene(Package("B"));
            // RemoveScene clears the queue, so only C, which is added afterwards, is loaded.
            loader.RemoveScene();
            loader.AddScene(Package("C"));

            loader.GoLoading();
            Assert.True(Engine.RunUntil(() => ActiveScene("C"), 300));
            Assert.DoesNotContain("A", scenes);
        }

        [Fact]
        public void SceneWithoutAutoTransitionWaitsForItsLoadComplete()
        {
            LoadingCtrl loader = LoadingCtrl.getInstance();
            int backs = 0;
            // With AutoTranstion false, the load stays open after the scene becomes active.
            LoadVideoSceneCtrl video = new LoadVideoSceneCtrl { VideoSceneName = "RecommendVideoScene", AutoTranstion = false, ActionBack = () => backs++ };
            loader.AddScene(video);

            loader.GoLoading();
            Assert.True(Engine.RunUntil(() => ActiveScene("RecommendVideoScene"), 300));
            // Sixty frames later, the cover, the back button and the status display are all still
            // shown.
            Engine.RunFrames(60);
            Assert.True(loader.IsLoading);
            Assert.NotNull(GameManager.Instance.transform.Find("Loading1"));
            Assert.True(Find<Transform>("btnGameBack").gameObject.activeSelf);
            Assert.True(GameManager.Instance.GetIsShowStatus());
            Messenger.Broadcast(MsgConst.LoadAllResourceComplete); // resources alone don't end the load
            Assert.True(loader.IsLoading);

            // Only LoadSceneComplete ends the load, immediately on broadcast, and the cover then
            // goes away.
            Messenger.Broadcast(MsgConst.LoadSceneComplete);
            Assert.False(loader.IsLoading);
            Assert.True(Engine.RunUntil(() => GameManager.Instance.transform.Find("Loading1") == null, 300));
        }
    }
}
