/*
 * Builds write, stroke-order demo and card scenes from code whenever the matching scene loads,
 * then drives them with simulated presses, releases and frame steps and checks the resulting
 * state. The scene builders keep new objects inactive while wiring their fields and activate them
 * last. TracingTests reuses BuildWriteScene, Make, Clip and Area. The card tests copy the
 * Resources folder into a sibling of DataDir, add generated armature files, and point
 * Resources.root at the copy; Dispose restores the value captured at construction.
 */
using System.IO;
using System.Linq;
using CCWrite;
using ClickCard;
using DragonBones;
using RayerCastButton;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class WritingAndCardTests : GameTest
    {
        /// <summary>
        /// Replaced on every scene load by the sceneLoaded handler.
        /// </summary>
        Camera camera;
        /// <summary>
        /// Captured when the test object is created, before OpenCards can repoint Resources.root,
        /// so Dispose can put it back.
        /// </summary>
        readonly string resources = Resources.root;

        public WritingAndCardTests()
        {
            StartGame();
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                camera = AddMainCamera();
                if (scene.name == "writescene_4")
                    BuildWriteScene();
                else if (scene.name == "writescene_1")
                    BuildStrokeDemo();
                else if (scene.name == "ClickCard")
                    BuildCardScene();
            };
        }

        /// <summary>
        /// Restores the root before base teardown, so the next test reads the original folder
        /// rather than the copy.
        /// </summary>
        public override void Dispose()
        {
            Resources.root = resources;
            base.Dispose();
        }

        /// <summary>
        /// A null parent leaves the new object at the scene root.
        /// </summary>
        internal static T Make<T>(string name, Transform parent = null) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            return go.AddComponent<T>();
        }

        internal static AudioClip Clip(string path) => Resources.Load<AudioClip>(path);

        /// <summary>
        /// Every area is 2.5 units wide and centred on (x, y), with height as its vertical extent;
        /// e.g. Area(0, -0.75f, 3) spans y from -2.25 to 0.75.
        /// </summary>
        internal static Collider2D Area(float x, float y, float height)
        {
            BoxCollider2D area = Make<BoxCollider2D>("area");
            area.transform.position = new Vector3(x, y);
            area.size = new Vector2(2.5f, height);
            return area;
        }

        /// <summary>A write scene, by default 人's (word 4): an area and a voice a stroke, an eating animal.</summary>
        internal static void BuildWriteScene(params Collider2D[] areas)
        {
            Make<FingerGesture>("FingerGesture");
            // With no areas passed, two default areas are used, matching the two voice clips
            // loaded next.
            Make<AreaCache>("AreaCache").areas = areas.Length > 0 ? areas : new[] { Area(-0.5f, 0, 4.5f), Area(1, -0.5f, 3.5f) };
            Make<AudioCache>("AudioCache").clips = new[] { "pie", "na", "shu" }.Select(v => Clip("Audios/Write/" + v)).ToArray();
            Make<AudioClipCache>("AudioClipCache").clips = new[] { Clip("Audios/Write/eat") };
            // The eater is built inactive and holds state labels named 1 to 5, each with a motion
            // equal to its number.
            GameObject eater = new GameObject("default");
            eater.SetActive(false);
            AnimatorMini animator = eater.AddComponent<AnimatorMini>();
            animator.anim = eater.AddComponent<UnityArmatureComponent>();
            for (int i = 1; i <= 5; i++)
                Make<StateLabel>(i.ToString(), eater.transform).motion = i;
            Make<OtherSetting>("OtherSetting").animators.Add(animator);
            PaintController paint = Make<PaintController>("PaintController");
            paint.dBAccess = Make<DBAccess>("DBAccess");
            paint.proChecker = Make<PainterProgressChecker>("ProgressChecker");
            paint.painter = Make<Painter>("Painter");
            paint.painter.transform.localScale = new Vector3(10, 10, 1);
        }

        [Fact]
        public void LiftingTheFingerBeforeTheStrokeIsTracedWipesItAndShowsTheHintAgain()
        {
            // In writescene_4 the hint starts at (0.5, 2). Pressing there should hide the finger,
            // play the first stroke's voice and start one stroke. Releasing before the stroke is
            // traced should drop that stroke and bring the hint back to the same spot.
            SceneManager.LoadScene("writescene_4");
            Engine.RunFrames(3);
            FingerGesture hint = Object.FindObjectOfType<FingerGesture>();
            Painter painter = Object.FindObjectOfType<Painter>();
            Vector3 start = new Vector3(0.5f, 2);
            Assert.Equal(start, hint.touch_start.transform.position);

            Input.Press(camera.WorldToScreenPoint(start));
            Engine.Step();
            Assert.False(hint.finger.activeSelf);
            Assert.Equal("Audios/Write/pie", Object.FindObjectOfType<OtherSetting>().player1.clip.name);
            Assert.Single(painter.strokes);

            Input.Release();
            Engine.Step();
            Assert.Empty(painter.strokes);
            Assert.True(hint.finger.activeSelf);
            Assert.Equal(start, hint.touch_start.transform.position);
        }

        /// <summary>A spell write scene's stroke-order demo of L: a line drawing itself over each stroke.</summary>
        static void BuildStrokeDemo()
        {
            // Inactive until both paths and lines are wired, so the controller starts with full
            // lists.
            GameObject demo = new GameObject("SmallLine");
            demo.SetActive(false);
            SmallLineController controller = demo.AddComponent<SmallLineController>();
            controller.m_Paths = new[] { Make<iTweenPath>("I"), Make<iTweenPath>("_") }.ToList();
            // The two paths form the same L as TracingTests.Strokes: down x = -1, then along y =
            // -2.
            controller.m_Paths[0].nodes = new[] { 2f, 1, 0, -1, -2 }.Select(y => new Vector3(-1, y)).ToList();
            controller.m_Paths[1].nodes = new[] { -1f, 0, 1, 2 }.Select(x => new Vector3(x, -2)).ToList();
            controller.m_SmallLines = controller.m_Paths.Select(path =>
            {
                LineRenderer line = Make<LineRenderer>("line");
                // Lines start with no positions; the demo test reads positionCount to tell whether
                // a stroke has been drawn or cleared.
                line.positionCount = 0;
                return line.gameObject.AddComponent<DrawSmallLine>();
            }).ToList();
            demo.SetActive(true);
        }

        [Fact]
        public void StrokeOrderDemoDrawsEachStrokeInTurnAndStartsOverAfterAPause()
        {
            SceneManager.LoadScene("writescene_1");
            Engine.Step();
            LineRenderer[] lines = SmallLineController._instance.m_SmallLines.Select(l => l.GetComponent<LineRenderer>()).ToArray();
            // Reads a line's last drawn point, so it is only called once positionCount is above
            // zero.
            Vector3 End(int line) => lines[line].GetPosition(lines[line].positionCount - 1);
            // Expected timing: after 15 frames the second line is still empty; by 55 frames both
            // lines reach their stroke ends and still do 280 frames later. Within 30 more frames
            // the second line is cleared, and 30 after that the first is drawn to its end again.
            Engine.RunFrames(15);
            Assert.Equal(0, lines[1].positionCount);
            Engine.RunFrames(40);
            Assert.Equal(new Vector3(-1, -2), End(0));
            Assert.Equal(new Vector3(2, -2), End(1));

            Engine.RunFrames(280);
            Assert.Equal(new Vector3(2, -2), End(1));
            Assert.True(Engine.RunUntil(() => lines[1].positionCount == 0, 30));
            Engine.RunFrames(30);
            Assert.Equal(new Vector3(-1, -2), End(0));
        }

        /// <summary>The card scene: layouts of 3, 4 and 5 cards, each a tap button over its armature.</summary>
        static void BuildCardScene()
        {
            Make<GlobalManager>("GlobalManager");
            ClipManager clips = Make<ClipManager>("ClipManager");
            clips.player = clips.gameObject.AddComponent<AudioSource>();
            clips.effect_audio = Clip("ClickCardAudios/click");
            Make<EnterClipManager>("EnterClipManager").clips = new[] { Clip("ClickCardAudios/enter") };
            CourseFinger finger = Make<CourseFinger>("CourseFinger");
            finger.anim = Make<UnityArmatureComponent>("finger", finger.transform);
            // Layouts for 3, 4 and 5 cards; the tests only use Layout_1x4 and expect Layout_1x3 to
            // be gone for level 2.
            Make<LayoutTypeManager>("Layouts").Type = new[] { 3, 4, 5 }.Select(Layout).ToArray();
        }

        static GameObject Layout(int count)
        {
            GameObject layout = new GameObject("Layout_1x" + count);
            layout.SetActive(false);
            LayoutManager manager = layout.AddComponent<LayoutManager>();
            manager.anim_obj = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                RayerButton card = Make<RayerButton>((i + 1).ToString(), layout.transform);
                card.gameObject.AddComponent<BoxCollider2D>();
                // Cards sit 2 units apart on y = 0 at x = 2i - count; for four cards that is -4,
                // -2, 0 and 2.
                card.transform.position = new Vector3(i * 2 - count, 0);
                BindDragonBones bind = Make<BindDragonBones>("anim", card.transform);
                bind.anim = bind.gameObject.AddComponent<UnityArmatureComponent>();
                manager.anim_obj[i] = bind.gameObject;
                // Each card's ray check uses only layer 5 (mask 1 << 5 = 32).
                card.RayCastCheckLayer = new LayerMask { value = 1 << 5 };
                card.Event = new UnityEvent();
                // Copies the loop index, because a lambda capturing i would see the for loop's
                // single variable after it has reached count.
                int id = i;
                // Three listeners are added per card in this order: touch the card, request its
                // word animation (word0 for the first card), then forbid the button.
                card.addOnClickEventListener(() => manager.Touch(id));
                card.addOnClickEventListener(() => manager.GetAnimationName("word" + id));
                card.addOnClickEventListener(() => manager.ForbiddenButton(card.gameObject));
            }
            return layout;
        }

        /// <summary>
        /// Creates any missing directories first; an existing file is overwritten.
        /// </summary>
        static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Opens an English level's card scene as the loader's last step does, with the card
        /// armature's data (art) in a copy of Resources.
        /// </summary>
        void OpenCards(int level)
        {
            // The copy sits in a Resources folder beside DataDir, with each file read and written
            // as text under the same relative path.
            string copy = Path.Combine(Path.GetDirectoryName(DataDir), "Resources/");
            foreach (string file in Directory.GetFiles(resources, "*", SearchOption.AllDirectories))
                Write(copy + Path.GetRelativePath(resources, file), File.ReadAllText(file));
            // Six 24-frame animations, 1, 2 and word0 to word3, which the card tests expect the
            // armatures to play.
            string animations = string.Join(",", new[] { "1", "2", "word0", "word1", "word2", "word3" }.Select(n => "{\"name\":\"" + n + "\",\"duration\":24}"));
            Write(copy + "Animations/ClickCard/card/skeleton.json", "{\"name\":\"card\",\"armature\":[{\"name\":\"card\",\"animation\":[" + animations + "]}]}");
            Write(copy + "Animations/ClickCard/card/texture.json", "{\"name\":\"card\"}");
            Resources.root = copy;

            EnglishSceneHelper.LevelId = level;
            // A file containing only the text "bundle" is written at the level's card bundle path,
            // and the loader is expected to accept it.
            string bundle = RecommendResService.getInstance().GetCardAssetBundlePath(level) + "levelresources";
            Write(bundle, "bundle");
            Assert.True(AssetBundleManager.getInstance().LoadAssetBundle(bundle));
            SceneManager.LoadScene("ClickCard");
            Engine.RunFrames(10);
        }

        /// <summary>
        /// Cards are looked up only in the four-card layout, by their 1-based names.
        /// </summary>
        static GameObject Card(int number) => GameObject.Find("Layout_1x4/" + number);

        static UnityArmatureComponent Armature(int card) => Card(card).GetComponentInChildren<UnityArmatureComponent>();

        /// <summary>
        /// A frame after the press and another after the release, so each is handled in its own
        /// frame.
        /// </summary>
        void Tap(int card)
        {
            Input.Press(camera.WorldToScreenPoint(Card(card).transform.position));
            Engine.Step();
            Input.Release();
            Engine.Step();
        }

        [Fact]
        public void TappingEachCardPlaysItsWordThenTheLessonGoesOnToReading()
        {
            // With click_course set to 1 before level 2 opens, the test expects no finger proxy,
            // and the flag should still be 1 at the end.
            PlayerPrefs.SetInt("click_course", 1);
            OpenCards(2);
            Assert.Null(GameObject.Find("Layout_1x3"));
            Assert.Null(CourseFinger.ProxyFace);
            AudioSource player = ClipManager._instance.player;
            Assert.Equal("card", Armature(1).armatureName);

            // Card 1 is tapped, then card 2 at once. Card 1 should first play animation 2 with the
            // click sound, then after 40 frames word0 with the apple clip, while card 2 plays only
            // 1.
            Tap(1);
            Tap(2);
            Assert.Equal("2", Armature(1).animation.lastAnimationName);
            Assert.Equal("ClickCardAudios/click", player.clip.name);
            Engine.RunFrames(40);
            Assert.Equal("word0", Armature(1).animation.lastAnimationName);
            Assert.Equal("apple", player.clip.name);
            Assert.Equal("1", Armature(2).animation.lastAnimationName);

            // The remaining cards are tapped 65 frames apart. Within 120 frames a video scene with
            // two videos is then expected to start loading.
            foreach (int card in new[] { 2, 3, 4 })
            {
                Engine.RunFrames(65);
                Tap(card);
            }
            Assert.True(Engine.RunUntil(() => LoadingCtrl.getInstance().IsLoading, 120));
            Assert.Equal(new[] { "scene_2.mp4", "scene_3.mp4" }, ((LoadVideoSceneCtrl)LoadingCtrl.getInstance().GetCurrent()).VideoNameList);
            Assert.Equal(1, PlayerPrefs.GetInt("click_course"));
        }

        [Fact]
        public void FirstVisitOfLevelOneSpotlightsTheFirstCardUntilItIsTapped()
        {
            // Level 1 is opened without setting click_course. It should open with a spotlight, the
            // finger and the enter sound. Tapping card 2 should only play 1, and tapping card 1
            // should end the guide and make card 2 interactable.
            OpenCards(1);
            ShadowBake spot = ShadowBake._instance;
            Assert.True(spot._light.gameObject.activeSelf);
            Assert.Equal("LeadCommon/rectangle2", spot._light.cookie.name);
            Assert.True(CourseFinger.ProxyFace.anim.gameObject.activeSelf);
            Assert.Equal("ClickCardAudios/enter", ClipManager._instance.player.clip.name);

            Tap(2);
            Assert.Equal("1", Armature(2).animation.lastAnimationName);
            Tap(1);
            Assert.True(Card(2).GetComponent<RayerButton>().Interactable);
            Assert.False(spot._light.gameObject.activeSelf);
            Assert.Null(CourseFinger.ProxyFace);
        }
    }
}
