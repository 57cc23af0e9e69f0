/*
 * Drives the level map end to end. Most tests give canned JSON replies to API paths and load
 * LevelScene through PackageSceneHelper. The sceneLoaded handler added in the constructor then
 * builds the scene's root objects, so LevelListBehaviour can fill in its items. Tests tap items
 * through their ButtonClickHandler and check sprites, label texts, saved config files and the
 * active scene. Downloads, hash checks and unzips run on worker threads, so those tests step
 * frames with short real sleeps between them. The last two tests cover the level end screen, which
 * saves progress, and the book banner shown between lessons.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using BaseModel;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LevelMapTests : GameTest
    {
        /// <summary>
        /// The handler is registered once per test instance and rebuilds the root objects on every
        /// LevelScene load, including the second load in MapShowsTheLevelsFromTheApi.
        /// </summary>
        public LevelMapTests()
        {
            StartGame();
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "LevelScene")
                    BuildLevelScene();
            };
        }

        /// <summary>
        /// Children get a RectTransform so the later casts to RectTransform hold. SetParent with
        /// worldPositionStays false keeps local values instead of compensating for the canvas's
        /// 0.01 scale.
        /// </summary>
        static GameObject Add(string name, Transform parent)
        {
            GameObject child = new GameObject(name, typeof(RectTransform));
            child.transform.SetParent(parent, false);
            return child;
        }

        /// <summary>The level scene's root objects, as the scene data would make them.</summary>
        static void BuildLevelScene()
        {
            new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
            new GameObject("lanbetro").AddComponent<DragonBones.UnityArmatureComponent>();
            GameObject canvas = new GameObject("GameListCanvas");
            // The canvas stays inactive while its fields are wired and is activated last, so Unity
            // runs LevelListBehaviour's Awake and OnEnable only once every reference is set.
            canvas.SetActive(false);
            canvas.transform.localScale = Vector3.one * 0.01f;
            LevelListBehaviour list = canvas.AddComponent<LevelListBehaviour>();
            list.audioBg = canvas.AddComponent<AudioSource>();
            list.audioDub = canvas.AddComponent<AudioSource>();
            list.scrollRect = Add("Scroll View", canvas.transform).AddComponent<ScrollRect>();
            list.rectViewport = (RectTransform)Add("Viewport", list.scrollRect.transform).transform;
            list.rectViewport.gameObject.AddComponent<Mask>();
            list.rectScrollContent = (RectTransform)Add("Content", list.rectViewport).transform;
            list.gameItems = Add("levelItems", list.rectScrollContent);
            list.imgBg1 = Add("bg1", list.rectScrollContent).AddComponent<Image>();
            list.imgBg2 = Add("bg2", list.rectScrollContent).AddComponent<Image>();
            list.moreAppObj = Add("moreApp", list.imgBg2.transform);
            Add("Button", list.moreAppObj.transform);
            canvas.SetActive(true);
        }

        /// <summary>Frames with a little real time each: hash checks and unzips run on worker threads.</summary>
        static bool RunUntilReal(Func<bool> condition)
        {
            // Each polled frame sleeps 2 ms so the worker threads get time. A condition that is
            // never met sleeps at least 2000 × 2 ms = 4 s in total before RunUntil gives up.
            return Engine.RunUntil(() => { Thread.Sleep(2); return condition(); }, 2000);
        }

        static LevelItemBehaviour Item(int level)
        {
            // Returns null while no item with that number exists, so RunUntil can poll before the
            // list is built.
            return GameObject.Find("LevelItem" + level)?.GetComponent<LevelItemBehaviour>();
        }

        static void Tap(LevelItemBehaviour item)
        {
            // Calls the click handler directly with a pointer event on the current EventSystem,
            // skipping raycasts, so the button needs no screen position.
            item.btnItem.GetComponent<ButtonClickHandler>().OnPointerClick(new PointerEventData(EventSystem.current));
        }

        /// <summary>A level zip on the API stand-in, named by its QETag hash unless a name is given; its folders have entries of their own unless told not to.</summary>
        string LevelZip(string name = null, bool folderEntries = true)
        {
            // The zip is first written under a fixed name because the hash that names it can only
            // be taken once the stream is closed.
            string path = Path.Combine(ApiDir, "levels", "new.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Every file entry gets the same bytes, the level DLL, so the zip has real content for
            // the download, hash and unzip steps.
            byte[] dll = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "HotPatch", PathHelper.LevelDll));
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                // Entries ending in "/" are folders. When folderEntries is false they are skipped,
                // so the unzip must create folders from the file paths alone.
                foreach (string entry in new[] { "resource_android/", "resource_android/scene_1", "resource_android/levelresources", "dll/", "dll/" + PathHelper.LevelDll })
                {
                    if (!folderEntries && entry.EndsWith("/"))
                        continue;
                    zip.PutNextEntry(new ZipEntry(entry));
                    // Folder entries carry no data.
                    if (!entry.EndsWith("/"))
                        zip.Write(dll, 0, dll.Length);
                }
            }
            // By default the result is levels/<hash>.zip, which lets the client's hash check pass.
            // A fixed name such as "corrupt" makes that check fail.
            name = "levels/" + (name ?? QETag.CalcHash(path)) + ".zip";
            File.Move(path, Path.Combine(ApiDir, name));
            return name;
        }

        void OpenMap(string levelFile = "levels/none.zip")
        {
            // Two games arrive, but the package reply lists a resource only for game 31. The test
            // below expects item 1 to show the download sprite and item 2 the buy sprite.
            Reply("v1/game/list", "{\"err_code\":0,\"data\":[{\"game_id\":31,\"level_name\":\"Apples\"},{\"game_id\":32,\"level_name\":\"Boats\"}]}");
            // level_file is the API base URL plus the given path. No test here writes the default
            // levels/none.zip, so it is only used where item 1 is not tapped.
            Reply("v1/game/package", "{\"err_code\":0,\"data\":[{\"res_id\":\"r31\",\"game_id\":31,\"level_file\":\"" + Api.BaseUrl + levelFile + "\",\"version\":\"1\"}]}");
            PackageSceneHelper.LoadScene("LevelScene");
            // Waits until item 1 carries game 31, then runs two more frames before the caller
            // checks labels and sprites.
            Assert.True(Engine.RunUntil(() => Item(1)?.gameId == 31, 300));
            Engine.RunFrames(2);
        }

        [Fact]
        public void MapShowsTheLevelsFromTheApi()
        {
            OpenMap();

            Assert.Equal("Apples", Item(1).textLevelName.text);
            Assert.Equal("Boats", Item(2).textLevelName.text);
            Assert.Same(Item(1).spriteDownload, Item(1).btnStatusImage.sprite);
            Assert.Same(Item(2).spriteBuy, Item(2).btnStatusImage.sprite);
            Assert.Contains("Boats", File.ReadAllText(PathHelper.GetConfigPath() + "LevelList_2.txt"));
            Assert.Contains("r31", File.ReadAllText(PathHelper.GetConfigPath() + "LevelRes.txt"));

            // A newer level_list timestamp makes the cached list stale. The next map load must
            // therefore ask the API again, and its empty reply replaces the cached file.
            Reply("v1/game/last-updated-at", "{\"err_code\":0,\"data\":{\"level_list\":5}}");
            CacheTimeService.getInstance().RequestCacheTime();
            Reply("v1/game/list", "{\"err_code\":0,\"data\":[]}");
            PackageSceneHelper.LoadScene("LevelScene");
            // A second request to the list path shows that the cache was not used.
            Assert.True(Engine.RunUntil(() => RequestedPaths().Count(p => p == "v1/game/list") == 2, 300));
            Engine.RunFrames(2);
            Assert.DoesNotContain("Boats", File.ReadAllText(PathHelper.GetConfigPath() + "LevelList_2.txt"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TappingANewLevelDownloadsChecksUnzipsAndStartsIt(bool folderEntries)
        {
            // The theory runs with and without folder entries in the zip.
            string zip = LevelZip(null, folderEntries);
            OpenMap(zip);

            Tap(Item(1));
            // The label switches to the downloading text as soon as the tap is handled, before any
            // frame runs.
            Assert.Equal("正在下载", Item(1).textLevelName.text);
            Assert.True(RunUntilReal(() => SceneManager.GetActiveScene().name == "scene_1"));

            // Once scene_1 is active, the unzipped bundle exists under game 31's resource path and
            // the downloaded zip is gone.
            Assert.True(File.Exists(PathHelper.GetResourceFilePath(31, "scene_1")));
            Assert.False(File.Exists(PathHelper.GetDownloadSavePath(zip)));
            // The first saved resource entry must be marked as both downloaded and unzipped.
            LocalLevelResInfo saved = JsonHelper.getArrayForWrapper<LocalLevelResInfo>(File.ReadAllText(PathHelper.GetConfigPath() + "LevelRes.txt"))[0];
            Assert.Equal(DownloadStatus.DownloadComplete, saved.DownloadStatus);
            Assert.True(saved.IsUnZiped);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LockedLevelAsksForALoginThenForVip(bool progressReachable)
        {
            OpenMap();

            // With no user logged in, tapping game 32 asks the Android side to show the login and
            // passes the canvas name among the call's arguments.
            Tap(Item(2));
            Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "showLogin" && Array.IndexOf(c.Args, "GameListCanvas") >= 0);

            AndroidJavaObject.SetReply("getUserInfo", "{\"user_id\":5,\"game_vip\":false}");
            Reply("v1/game/progress", "{\"err_code\":0,\"data\":{\"user_id\":5,\"data\":[]}}");
            // When progressReachable is false, the host points at a closed local port so the
            // progress request fails; the outcome must match the reachable case.
            if (!progressReachable)
                AppConst.ApiHost = "http://127.0.0.1:1/";
            // Simulates the native side calling back into the canvas after a login.
            GameObject.Find("GameListCanvas").SendMessage("LoginSuccessCallback", "");
            Engine.RunFrames(3);
            Tap(Item(2));
            // A logged-in user without VIP reaches the parental gate, and the item keeps its buy
            // sprite.
            Assert.True(Find<Transform>("ParentalgateUI").gameObject.activeSelf);
            Assert.Same(Item(2).spriteBuy, Item(2).btnStatusImage.sprite);
        }

        [Fact]
        public void ZipThatFailsItsHashCheckIsNotStarted()
        {
            // Naming the zip "corrupt" instead of by its hash makes the check after download fail.
            OpenMap(LevelZip("corrupt"));

            Tap(Item(1));
            Assert.True(RunUntilReal(() => Item(1).textLevelName.text == "文件效验失败"));
            Assert.Same(Item(1).spriteDownloadError, Item(1).btnStatusImage.sprite);
            // The failed level is not started, so the map scene stays active.
            Assert.Equal("LevelScene", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void MapWithoutALevelListFromTheApiOrCacheSaysSo()
        {
            // With the list API returning an error code and no cached list, the map has nothing to
            // show and opens a message panel.
            Reply("v1/game/list", "{\"err_code\":500,\"err_msg\":\"busy\"}");
            Reply("v1/game/package", "{\"err_code\":0,\"data\":[]}");
            PackageSceneHelper.LoadScene("LevelScene");
            Assert.True(Engine.RunUntil(() => Find<Transform>("PanelMessage").gameObject.activeSelf, 300));
            Assert.Equal("获取关卡信息失败", Find<Text>("PanelMessage/textMsg").text);
        }

        [Fact]
        public void FinishedLevelShowsTheEndScreenAndATapSavesTheProgress()
        {
            // User 5 and game 31 are the ids the end screen's progress save is expected to send.
            PlayerPrefs.SetInt(UserDefaultKey.UserId, 5);
            Camera camera = AddMainCamera();
            LevelSceneHelper.GameId = 31;
            LevelSceneHelper.Complete();
            Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectOfType<LevelEndBehaviour>() != null, 60));
            LevelEndBehaviour end = UnityEngine.Object.FindObjectOfType<LevelEndBehaviour>();
            // One more step runs before the end screen's state is checked.
            Engine.Step();

            Assert.False(Find<Transform>("btnGameBack").gameObject.activeSelf);
            Assert.Equal("1", end.armatureLanbetro.animation.lastAnimationName);
            Assert.Equal("Audios/Level/level_end", end.audioDub.clip.name);
            Assert.True(end.audioEffect.isPlaying);
            // The armature moves from animation 1 to animation 2 without any input.
            Assert.True(Engine.RunUntil(() => end.armatureLanbetro.animation.lastAnimationName == "2", 60));

            // A one-frame press and release over the fqfq object's screen position plays animation
            // 3, then returns to LevelScene with a save-progress request for user 5 and game 31.
            Input.Press(camera.WorldToScreenPoint(GameObject.Find("fqfq").transform.position));
            Engine.Step();
            Input.Release();
            Assert.Equal("3", end.armatureLanbetro.animation.lastAnimationName);
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "LevelScene", 600));
            Assert.Contains(Api.Requests, r => r.Path == "v1/game/save-progress" && r.Query.Contains("user_id=5&game_ids=31"));
            // The progress service must now report game 31 as completed.
            Assert.True(ProgressService.getInstance().CompleteGame(31));
        }

        [Fact]
        public void BookBetweenLessonsFliesInTheCardsAndCloses()
        {
            // The book files are written under the common resource path for level 1. A one-byte
            // texture is enough for the file to exist.
            ChineseSceneHelper.LevelId = 1;
            string dir = RecommendResService.getInstance().GetCommonPath(1) + "level_book/";
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "skeleton.json", "{\"name\":\"card\",\"armature\":[{\"name\":\"kapai\"}]}");
            File.WriteAllText(dir + "texture.json", "{\"name\":\"card\",\"imagePath\":\"texture.png\"}");
            File.WriteAllBytes(dir + "texture.png", new byte[] { 1 });
            LevelBanner banner = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/LevelBanner")).GetComponent<LevelBanner>();
            bool closed = false;

            // ShowBook must bring in the cards, at least up to LevelBookCard5, and call the
            // callback once it closes.
            banner.ShowBook(() => closed = true);
            Assert.True(Engine.RunUntil(() => GameObject.Find("LevelBookCard5") != null, 300));
            Assert.True(Engine.RunUntil(() => closed, 900));
            // One step after the callback lets Unity's end-of-frame destroy remove the book before
            // Find runs.
            Engine.Step();
            Assert.Null(GameObject.Find("MagicBook(Clone)"));
        }
    }
}
