/*
 * Plays recommended-app lessons end to end in a started game. Each test writes the level's files
 * into its item folder, loads the first scene through the helpers and runs frames until a scene is
 * active and loading has finished. A sceneLoaded handler records every scene name, builds the
 * video canvas for RecommendVideoScene and adds a main camera for scene_ levels. Math, Chinese,
 * English and Spell lessons are covered, each through its own static scene helper, whose LevelId
 * is set together with the app type before loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class LessonTests : GameTest
    {
        /// <summary>
        /// The path prefix of the level's bundle files inside the item folder.
        /// </summary>
        const string Bundles = "Game/resource_android/";
        /// <summary>
        /// Names of the scenes loaded since the last Clear, in load order.
        /// </summary>
        readonly List<string> scenes = new List<string>();
        RecommendVideo video;

        public LessonTests()
        {
            StartGame();
            // Subscribed after StartGame, so the launch and main scenes are not recorded.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                scenes.Add(scene.name);
                if (scene.name == "RecommendVideoScene")
                    video = BuildVideoScene();
                else if (scene.name.Contains("scene_"))
                    new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
            };
        }

        /// <summary>
        /// A scene counts as loaded only when it is active and LoadingCtrl reports that no load is
        /// in progress.
        /// </summary>
        static bool Loaded(string scene) => SceneManager.GetActiveScene().name == scene && !LoadingCtrl.getInstance().IsLoading;

        static T One<T>() where T : Object => Object.FindObjectOfType<T>();

        static void Press(Component owner, string path) => owner.transform.Find(path).GetComponent<Button>().onClick.Invoke();

        static bool Enabled(GameObject button) => button.GetComponent<Button>().enabled;

        /// <summary>
        /// Five numbered picture paths, from Common/folder/1.png to Common/folder/5.png.
        /// </summary>
        static string[] Pictures(string folder) => Enumerable.Range(1, 5).Select(i => "Common/" + folder + "/" + i + ".png").ToArray();

        /// <summary>The video scene's root objects, as its scene data would make them.</summary>
        internal static RecommendVideo BuildVideoScene()
        {
            new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
            GameObject canvas = new GameObject("Canvas", typeof(Canvas), typeof(GraphicRaycaster));
            // The canvas is kept inactive while its fields are set, so RecommendVideo starts up
            // with its player and buttons already assigned.
            canvas.SetActive(false);
            RecommendVideo behaviour = canvas.AddComponent<RecommendVideo>();
            behaviour.videoPlayer = new GameObject("MediaPlayer").AddComponent<MediaPlayer>();
            behaviour.btnPlay = new GameObject("btnPlay", typeof(Image));
            behaviour.btnSkin = new GameObject("btnSkin");
            behaviour.btnDownload = new GameObject("btnDownload");
            // The download button starts hidden; the math end test waits for it to appear.
            behaviour.btnDownload.SetActive(false);
            behaviour.audioEffect = canvas.AddComponent<AudioSource>();
            canvas.SetActive(true);
            return behaviour;
        }

        /// <summary>A downloaded app level: files of any bytes, and the test level's hot-patch DLL.</summary>
        static void WriteLevel(AppRecommendType app, int level, params string[] files)
        {
            AppRecommendHelper.appType = app;
            // Every scene helper gets the same level id, so whichever one the app type uses finds
            // the files.
            AppRecommendHelper.LevelId = ChineseSceneHelper.LevelId = MathSceneHelper.LevelId = SpellSceneHelper.LevelId = level;
            // Every level also gets the hot-patch DLL, copied from the test output folder; every
            // other file gets one byte.
            foreach (string file in files.Append("Game/dll/LanbetroProject.dll"))
            {
                // GetItemPath(level) is the folder the helpers read from; for level 2 the video
                // paths end in Item2.
                string path = RecommendResService.getInstance().GetItemPath(level) + file;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (file.EndsWith(".dll"))
                    File.Copy(Path.Combine(AppContext.BaseDirectory, "HotPatch", "LanbetroProject.dll"), path);
                else
                    File.WriteAllBytes(path, new byte[] { 1 });
            }
        }

        LevelTool StartMath()
        {
            // Level 2, with two scene bundles, the shared resources, and the lesson and end
            // videos.
            WriteLevel(AppRecommendType.Math, 2, Bundles + "scene_1", Bundles + "scene_2", Bundles + "levelresources", "Video/lesson.mp4", "Video/end.mp4");
            AppRecommendHelper.LoadFirstScene();
            // Waits until scene_1 is loaded and the TransitionMath overlay under GameManager has
            // gone, then forgets the scenes seen so far.
            Assert.True(Engine.RunUntil(() => Loaded("scene_1") && GameManager.Instance.transform.Find("TransitionMath") == null, 600));
            scenes.Clear();
            return One<LevelTool>();
        }

        [Fact]
        public void MathLessonOpensScene1UnderItsToolbar()
        {
            LevelTool tool = StartMath();

            Assert.Equal("1和许多", tool.textTitle.text);
            Assert.True(tool.imgKonwCur.activeSelf);
            // The toolbar opens on the knowledge step, with Previous disabled and Next enabled,
            // and the hot-patch domain is ready.
            Assert.False(Enabled(tool.btnPre));
            Assert.True(Enabled(tool.btnNext));
            Assert.True(AppDomainBll.getInstance().IsReady);
        }

        [Fact]
        public void ToolbarNextPlaysTheLessonVideoThenScene2()
        {
            PlayerPrefs.SetInt(UserDefaultKey.PassTeaching, 1); // still being taught: no Next past the lesson
            LevelTool tool = StartMath();

            Press(tool, "btnPause");
            // Pause sets the time scale to 0, and Next still works afterwards.
            Assert.Equal(0f, Time.timeScale);
            Press(tool, "btnNext");

            Assert.True(Engine.RunUntil(() => Loaded("RecommendVideoScene"), 300));
            // The lesson video plays from the Item2 folder, with its skip button hidden.
            Assert.EndsWith("Item2/Video/lesson.mp4", video.videoPlayer.m_VideoPath);
            Assert.False(video.btnSkin.activeSelf);
            MathSceneHelper.SetLevelToolStatus("RecommendVideoScene"); // as the level marks its lesson step
            Assert.True(tool.imgLessonCur.activeSelf);
            Assert.False(Enabled(tool.btnNext));
            Assert.True(Engine.RunUntil(() => Loaded("scene_2"), 600));
            // Each move between lesson parts goes through TransitionScene, both from scene_1 to
            // the video and from the video to scene_2.
            Assert.Equal(new[] { "TransitionScene", "RecommendVideoScene", "TransitionScene", "scene_2" }, scenes);
            Assert.True(tool.imgGameCur.activeSelf);
        }

        [Fact]
        public void ToolbarReturnLeavesTheLessonForTheDetails()
        {
            LevelTool tool = StartMath();

            Press(tool, "btnPause");
            Press(tool, "backPanel/btnReturn");

            Assert.True(Engine.RunUntil(() => Loaded("AppRecommendDetails"), 600));
            // Unity's == makes the destroyed toolbar equal null; leaving also unloads the domain
            // and every asset bundle.
            Assert.True(tool == null);
            Assert.False(AppDomainBll.getInstance().IsReady);
            Assert.Empty(AssetBundle.GetAllLoadedAssetBundles());
        }

        [Fact]
        public void MathLessonEndCollectsCoinsRatesAndOffersTheApp()
        {
            LevelTool tool = StartMath();
            MathSceneHelper.SetWrong(0); // a first go, left unfinished; the lesson then starts again
            AppRecommendHelper.LoadFirstScene();
            Assert.True(Engine.RunUntil(() => Loaded("scene_1") && GameManager.Instance.transform.Find("TransitionMath") == null, 600));
            // Two wrong answers, for 6 and 8, on the second go.
            MathSceneHelper.SetWrong(6);
            MathSceneHelper.SetWrong(8);

            MathSceneHelper.Complete();
            GoldCollectAnimation gold = One<GoldCollectAnimation>();
            // A tap while the coin is still appearing is ignored; once it reaches 11, a tap starts
            // 22 straight away.
            gold.coin.GetComponent<TriggerButtonComponent>().OnPointerClick(null);
            Assert.NotEqual("22", gold.coin.animation.lastAnimationName); // not while it still appears
            Assert.True(Engine.RunUntil(() => gold.coin.animation.lastAnimationName == "11", 300));
            gold.coin.GetComponent<TriggerButtonComponent>().OnPointerClick(null);
            Assert.Equal("22", gold.coin.animation.lastAnimationName); // collected by the tap, not the 5 s timer

            Assert.True(Engine.RunUntil(() => Loaded("RecommendVideoScene"), 900));
            // The expected result is 5 gold, 2 stars and a USER_DEFAULT_CLICK pref of 1.
            Assert.Equal(new[] { 5, 2, 1 }, new[] { MathSceneHelper.Gold, MathSceneHelper.Star, PlayerPrefs.GetInt("USER_DEFAULT_CLICK") });
            Assert.False(tool.gameObject.activeSelf);
            Assert.True(Find<Transform>("btnGameBack").gameObject.activeSelf);

            Assert.True(Engine.RunUntil(() => video.btnDownload.activeSelf, 300));
            video.ClickDownload();
            // The download button hands the app's package name to the native GoToScore call, which
            // is recorded in AndroidJavaObject.Calls.
            Assert.Equal("com.dorsavik.app.math", AndroidJavaObject.Calls.Last(c => c.Method == "GoToScore").Args[0]);
        }

        [Fact]
        public void ChineseLessonOpensWithItsVideoUnderTheBanner()
        {
            // Level 1 has only its opening video, which plays as soon as the video scene loads.
            WriteLevel(AppRecommendType.Chinese, 1, "Video/open.mp4");

            AppRecommendHelper.LoadFirstScene();
            Assert.True(Engine.RunUntil(() => Loaded("RecommendVideoScene"), 600));

            Assert.EndsWith("Item1/Video/open.mp4", video.videoPlayer.m_VideoPath);
            Assert.True(video.videoPlayer.Control.IsPlaying());
            LevelBanner banner = One<LevelBanner>();
            // The texts of the five lesson cards, read in order, make up the expected string.
            Assert.Equal("一二三人个", string.Concat(Enumerable.Range(1, 5).Select(i =>
                banner.statusLesson.transform.Find("lessonCard" + i + "/Text").GetComponent<Text>().text)));
            Assert.False(Enabled(banner.btnPre));
            Assert.True(Enabled(banner.btnNext));
        }

        [Fact]
        public void ChineseNextGoesThroughTheLessonCoverToTheFirstCharactersVideo()
        {
            WriteLevel(AppRecommendType.Chinese, 1, "Video/open.mp4", "Video/lesson_1.mp4");
            AppRecommendHelper.LoadFirstScene();
            // Also waits for the Transition1 overlay to go, so Next is pressed on a settled
            // banner.
            Assert.True(Engine.RunUntil(() => Loaded("RecommendVideoScene") && GameManager.Instance.transform.Find("Transition1") == null, 600));

            Press(One<LevelBanner>(), "btnNext");
            // The TransitionLesson overlay appears at once when Next is pressed, before the
            // lesson_1 video loads.
            Assert.NotNull(GameManager.Instance.transform.Find("TransitionLesson"));
            Assert.True(Engine.RunUntil(() => (video.videoPlayer.m_VideoPath ?? "").EndsWith("lesson_1.mp4") && !LoadingCtrl.getInstance().IsLoading, 600));
        }

        [Fact]
        public void EnglishLessonPlaysItsVideosOpensTheCardsThenTheReadingVideos()
        {
            WriteLevel(AppRecommendType.English, 3, "Video/scene_1.mp4", "Video/lesson.mp4", "Video/scene_2.mp4", "Card/resource_android/levelresources");
            // The English helper has its own LevelId, which WriteLevel does not set.
            EnglishSceneHelper.LevelId = 3;

            AppRecommendHelper.LoadFirstScene();
            Assert.NotNull(GameManager.Instance.transform.Find("TransitionEnglish"));
            Assert.True(Engine.RunUntil(() => Loaded("RecommendVideoScene"), 600));
            Assert.EndsWith("scene_1.mp4", video.videoPlayer.m_VideoPath);
            // After scene_1.mp4, the lesson moves on by itself to ClickCard, with a single bundle
            // loaded.
            Assert.True(Engine.RunUntil(() => Loaded("ClickCard"), 1200));
            Assert.Single(AssetBundle.GetAllLoadedAssetBundles());

            EnglishSceneHelper.LoadReadScene(); // as the cards do once each has been tapped
            Assert.True(Engine.RunUntil(() => Loaded("RecommendVideoScene"), 600));
            Assert.EndsWith("scene_2.mp4", video.videoPlayer.m_VideoPath);
        }

        [Fact]
        public void ChineseGameSceneDealsFiveCardsAndPromptsInTheBanner()
        {
            // Level 1 gets the spell pictures, a scene bundle, the resources and the card atlas
            // image; the text files below go straight into the common game folder.
            WriteLevel(AppRecommendType.Chinese, 1, Pictures("level_spell").Concat(new[] { Bundles + "scene_1", Bundles + "levelresources", "Game/Common/GameCard/texture.png" }).ToArray());
            string common = ChineseSceneHelper.GetGameCommonPath();
            string animations = string.Join(",", Enumerable.Range(1, 25).Select(i => "{\"name\":\"" + i + "\"}"));
            File.WriteAllText(common + "GameCard.txt", "7|1,2,1,2,1|2-0,5-1");
            // A DragonBones armature named kapai with 25 animations, named 1 to 25.
            File.WriteAllText(common + "GameCard/skeleton.json", "{\"armature\":[{\"name\":\"kapai\",\"animation\":[" + animations + "]}]}");
            File.WriteAllText(common + "GameCard/texture.json", "{\"imagePath\":\"texture.png\"}");

            ChineseSceneHelper.LoadGameScene();
            Assert.True(Engine.RunUntil(() => Loaded("scene_1"), 600));
            GameCard cards = new GameObject("GameCard").AddComponent<GameCard>();
            // Waits for the first card object before showing card 0.
            Assert.True(Engine.RunUntil(() => GameObject.Find("KpCard1") != null, 60));
            cards.ShowKp(0);

            LevelSpell spell = One<LevelBanner>().levelSpell.GetComponent<LevelSpell>();
            Assert.True(Engine.RunUntil(() => spell.isActiveAndEnabled && spell.imgSpell.sprite != null, 90));
            // kp holds the five dealt cards.
            Assert.Equal(5, GameObject.Find("kp").transform.childCount);

            // The level's narration, tapped again while it plays, ends once after the replay; its end
            // action starts the next one. A tip clip plays beside it.
            AudioSource voice = new GameObject("Voice").AddComponent<AudioSource>(), tip = new GameObject("Tip").AddComponent<AudioSource>();
            AudioClip clip = Resources.Load<AudioClip>("Audios/GameCard/kapai");
            int ends = 0, nextEnds = 0, tipEnds = 0;
            ChineseSceneHelper.PlaySpellClip(voice, clip, () => { ends++; ChineseSceneHelper.PlaySpellClip(voice, clip, () => nextEnds++); });
            Engine.RunFrames(15);
            Press(One<LevelBanner>(), "levelSpell");
            Engine.RunFrames(20);
            // Twenty frames after the replay tap, no end has fired yet; later the first end fires
            // once, and the clip its action starts ends once too.
            Assert.Equal(0, ends);
            Assert.True(Engine.RunUntil(() => nextEnds == 1, 120));
            Assert.Equal(1, ends);
            ChineseSceneHelper.PlayClip(tip, clip, () => tipEnds++);
            Assert.True(Engine.RunUntil(() => tipEnds == 1, 60));
        }

        [Fact]
        public void BannerWordPromptShowsItsHintOnceAndRevealsTheAnswer()
        {
            WriteLevel(AppRecommendType.Chinese, 1, Pictures("level_word"));
            ChineseSceneHelper.AddLevelBanner();
            LevelWord word = One<LevelBanner>().levelWord.GetComponent<LevelWord>();

            // Showing the second word for the first time adds the LevelWordTips hint and sets its
            // pref to 1.
            ChineseSceneHelper.ShowWord("1", "2", 2);
            Assert.True(word.secondQuestion.activeSelf);
            Assert.NotNull(word.transform.Find("LevelWordTips"));
            Assert.Equal(1, PlayerPrefs.GetInt("UserDefaultKey_ShowWordTips"));
            Assert.True(Engine.RunUntil(() => word.imgSecondWord.sprite != null, 60));

            // A right answer shows the second word, and the hint is gone after one frame.
            ChineseSceneHelper.AnswerRightWord();
            Engine.RunFrames(1);
            Assert.True(word.secondWord.activeSelf);
            Assert.Null(word.transform.Find("LevelWordTips"));
        }

        [Fact]
        public void ChineseLessonEndShowsTheResultAndGoesBack()
        {
            WriteLevel(AppRecommendType.Chinese, 1, Pictures("level_over"));
            ChineseSceneHelper.dicWrong.Clear();
            // Three wrong answers for word 0 and one for word 1.
            foreach (int word in new[] { 0, 0, 0, 1 })
                ChineseSceneHelper.SetWrong(word);

            ChineseSceneHelper.CompleteLevel();
            // These four wrong answers give 3 stars and 10 gold.
            Assert.Equal(new[] { 3, 10 }, new[] { ChineseSceneHelper.Star, ChineseSceneHelper.Gold });
            ChineseOverBehaviour over = null;
            Assert.True(Engine.RunUntil(() => (over = One<ChineseOverBehaviour>()) != null && over.goldAnim.activeSelf, 300));

            // The name of the texture that a slot shows, or null when it shows none.
            Func<string, string> shown = slot => ((Texture2D)over.armatureAnim.armature.GetSlot(slot).display)?.name;
            // Slot a1 shows the wrong mark and slot a2 the right one.
            Assert.Equal("Sprites/Level/levelover_wrong", shown("a1"));
            Assert.Equal("Sprites/Level/levelover_right", shown("a2"));
            Assert.NotNull(over.armatureAnim.armature.GetSlot("zi1").display);
            Assert.True(over.tips.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("UserDefaultKey_LevelOver_Tips"));

            Press(over, "btnReturn");
            Assert.True(Engine.RunUntil(() => Loaded("AppRecommendDetails"), 600));
        }

        [Fact]
        public void SpellLessonSkipsToItsLessonVideoThenWritesOnToTheClosingVideos()
        {
            string write = "Write/resource_android/writescene_";
            // Level 4: three write scenes and their resources, plus the open video and two lesson
            // videos.
            WriteLevel(AppRecommendType.Spell, 4, "Video/open.mp4", "Video/lesson_1.mp4", "Video/lesson_2.mp4", write + 1, write + 2, write + 3, "Write/resource_android/writeresources");

            AppRecommendHelper.LoadFirstScene();
            Assert.True(Engine.RunUntil(() => Loaded("RecommendVideoScene"), 600));
            Assert.True(video.btnSkin.activeSelf);
            // Skip jumps from the open video straight to lesson_1.
            video.ClickSkin();
            Assert.EndsWith("lesson_1.mp4", video.videoPlayer.m_VideoPath);

            Assert.True(Engine.RunUntil(() => Loaded("writescene_1"), 600));
            // The three write-scene bundles and writeresources make 4 loaded bundles.
            Assert.Equal(4, AssetBundle.GetAllLoadedAssetBundles().Count());

            ScenesController.GetInstance().ChangeScene(); // as a write scene does once its word is written
            Engine.Step();
            Assert.Equal("writescene_2", SceneManager.GetActiveScene().name);
            ScenesController.GetInstance().ChangeScene();
            Engine.Step();
            // A third change after writescene_3 leaves the write scenes for the closing lesson_2
            // video.
            ScenesController.GetInstance().ChangeScene();
            Assert.True(Engine.RunUntil(() => Loaded("RecommendVideoScene"), 600));
            Assert.EndsWith("lesson_2.mp4", video.videoPlayer.m_VideoPath);
        }

        [Fact]
        public void TipsCharacterSpeaksAndCallsBack()
        {
            StartMath();
            AudioSource dub = new GameObject("Dub").AddComponent<AudioSource>();
            int ends = 0;

            // A value of 250 puts the tips figure under the main camera at x 2.5.
            MathSceneHelper.ShowBottomTips(250);
            MathSceneHelper.PlayTipsAudio(dub, "Audios/tips_1", () => ends++);
            GameObject tips = GameObject.Find("LevelTips");
            Assert.Same(Camera.main.transform, tips.transform.parent);
            Assert.Equal(2.5f, tips.transform.Find("TipsAnim").position.x);

            Assert.True(Engine.RunUntil(() => ends == 1, 300));
            // The clip is loaded from its resource path and is named after the last part of that
            // path.
            Assert.Equal("tips_1", dub.clip.name);
        }
    }
}
