/*
 * Drives two tracing tests by loading a scene, building its objects in a sceneLoaded handler
 * registered by the constructor, then pressing, moving and releasing a simulated pointer along
 * world points through Trace. The writing test reuses WritingAndCardTests.BuildWriteScene with
 * three areas. The spell test builds a GameController whose paths, lines, pickups and player
 * positions all come from the shared Strokes table. The camera and game fields are only set when a
 * scene loads, so each test must load its scene and run frames before using them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CCWrite;
using DragonBones;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// Tracing a stroke with a held finger, in the writing game and the spell letter game.
    /// </summary>
    public class TracingTests : GameTest
    {
        /// <summary>
        /// Replaced on every scene load; Trace maps world points to screen points through it, so it
        /// is null until a scene has loaded.
        /// </summary>
        Camera camera;
        /// <summary>
        /// Only set when writescene_1 loads; the spell test reads the player, lines and pickups
        /// from it.
        /// </summary>
        GameController game;
        /// <summary>
        /// Two strokes in world units forming an L: down x = -1 from y 2 to -2, then along y = -2
        /// from x -1 to 2. The spell scene's paths and fruit positions, and the expected bird
        /// positions, all derive from this table.
        /// </summary>
        static readonly Vector3[][] Strokes =
        {
            new[] { new Vector3(-1, 2), new Vector3(-1, 1), new Vector3(-1, 0), new Vector3(-1, -1), new Vector3(-1, -2) },
            new[] { new Vector3(-1, -2), new Vector3(0, -2), new Vector3(1, -2), new Vector3(2, -2) },
        };

        public TracingTests()
        {
            StartGame();
            // Each load first adds a fresh main camera, then builds objects only for the two scene
            // names these tests load.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                camera = AddMainCamera();
                if (scene.name == "writescene_5")
                    WritingAndCardTests.BuildWriteScene(WritingAndCardTests.Area(-1, 1, 2.5f), WritingAndCardTests.Area(1, 1, 2.5f), WritingAndCardTests.Area(0, -0.75f, 3));
                else if (scene.name == "writescene_1")
                    game = BuildSpellScene();
            };
        }

        /// <summary>
        /// The object is created inactive and T is added before set runs, so T's Awake and OnEnable
        /// wait until the caller activates the object, after its fields are assigned.
        /// </summary>
        static T Line<T>(string name, Action<T> set = null) where T : Component
        {
            GameObject go = new GameObject(name, typeof(LineRenderer));
            go.SetActive(false);
            T line = go.AddComponent<T>();
            set?.Invoke(line);
            return line;
        }

        GameController BuildSpellScene()
        {
            // One iTweenPath per stroke, named path0 and path1, whose nodes are that stroke's
            // points.
            List<iTweenPath> paths = Strokes.Select((s, i) =>
            {
                iTweenPath p = new GameObject("path" + i).AddComponent<iTweenPath>();
                p.nodes = s.ToList();
                return p;
            }).ToList();

            // One tip child per stroke, named 1 and 2 and scaled to zero so they take up no size.
            GameObject tips = new GameObject("TipsIndex");
            for (int i = 0; i < Strokes.Length; i++)
            {
                GameObject n = new GameObject((i + 1).ToString(), typeof(SpriteRenderer));
                n.transform.SetParent(tips.transform);
                n.transform.localScale = Vector3.zero;
            }
            GameObject bird = new GameObject("bird", typeof(DragonBones.UnityArmatureComponent), typeof(BoxCollider));
            bird.tag = "Player";
            PlayerController player = bird.AddComponent<PlayerController>();
            player.m_DownAnimationName = "down";
            player.m_NormalAnimationName = "normal";

            // The controller's object stays inactive while its fields are wired and is activated
            // at the end, so its startup sees complete references.
            GameObject go = new GameObject("GameController", typeof(AudioController));
            go.SetActive(false);
            GameController controller = go.AddComponent<GameController>();
            controller.m_Paths = paths;
            controller.m_ReadyLine = paths.Select((p, i) => Line<DrawReadyLine>("ready" + i, l => l.m_Path = p)).ToList();
            controller.m_TipsLines = paths.Select((p, i) => Line<DrawTipsLine>("tips" + i)).ToList();
            controller.m_TouchLines = paths.Select((p, i) => Line<DrawTouchLine>("touch" + i, l => l.m_iTweenPath = p)).ToList();
            // Ready and touch lines are activated here; tips lines stay inactive.
            controller.m_ReadyLine.ForEach(l => l.gameObject.SetActive(true));
            controller.m_TouchLines.ForEach(l => l.gameObject.SetActive(true));
            controller.m_TipsIndex = tips.AddComponent<TipsIndex>();
            controller.m_Player = player;
            GameObject things = new GameObject("Pickups");
            // Each stroke gets a row holding one trigger fruit at the stroke's third point, e.g.
            // (-1, 0) for the first and (1, -2) for the second, so tracing the full stroke passes
            // through it.
            for (int i = 0; i < Strokes.Length; i++)
            {
                GameObject row = new GameObject("row" + i);
                row.transform.SetParent(things.transform);
                row.AddComponent<ListOfPickupThing>();
                GameObject fruit = new GameObject("fruit", typeof(BoxCollider));
                fruit.transform.SetParent(row.transform);
                fruit.transform.position = Strokes[i][2];
                fruit.GetComponent<BoxCollider>().isTrigger = true;
                fruit.AddComponent<PickupThing>();
            }
            controller.m_PickupThingsController = things.AddComponent<PickupThingsController>();
            go.SetActive(true);
            return controller;
        }

        /// <summary>
        /// Presses at the first point, then for each segment moves to its midpoint and its end with
        /// a frame after each; a five-point stroke takes eight moves. One extra frame before
        /// release and two after give the game time to react to the lift.
        /// </summary>
        void Trace(params Vector3[] points)
        {
            Input.Press(camera.WorldToScreenPoint(points[0]));
            Engine.Step();
            for (int i = 1; i < points.Length; i++)
            {
                for (int k = 1; k <= 2; k++)
                {
                    Input.Move(camera.WorldToScreenPoint(Vector3.Lerp(points[i - 1], points[i], k / 2f)));
                    Engine.Step();
                }
            }
            Engine.Step();
            Input.Release();
            Engine.RunFrames(2);
        }

        [Fact]
        public void TracingEachStrokeOfTheCharacterMovesOnToItsPractiseScene()
        {
            ChineseSceneHelper.LevelId = 1;
            ChineseSceneHelper.ChineseIndex = 5;
            Directory.CreateDirectory(RecommendResService.getInstance().GetPractisePath(1));
            File.WriteAllText(RecommendResService.getInstance().GetPractisePath(1) + "config.txt", "4,1,3,2,5");
            SceneManager.LoadScene("writescene_5");
            Engine.RunFrames(3);
            FingerGesture hint = Object.FindObjectOfType<FingerGesture>();
            PaintController paint = Object.FindObjectOfType<PaintController>();

            // Two diagonal strokes from the top; the test then expects the hint at the third
            // stroke's start (0, 0.5), two recorded strokes, and the checker holding cache entry
            // 2.
            Trace(new Vector3(0, 2), new Vector3(-2, 0));
            Trace(new Vector3(0, 2), new Vector3(2, 0));
            Assert.Equal(new Vector3(0, 0.5f), hint.touch_start.transform.position);
            Assert.Equal(2, paint.painter.strokes.Count);
            Assert.Same(paint.dBAccess.dataCache[2], paint.proChecker.checkData);

            // The third, vertical stroke finishes the character; the test then waits up to 900
            // frames for loading to start.
            Trace(new Vector3(0, 0.5f), new Vector3(0, -2));
            Assert.False(paint.enabled);
            Assert.True(hint.starEffect.isPlaying);
            Assert.True(Engine.RunUntil(() => LoadingCtrl.getInstance().IsLoading, 900));
            Assert.Equal("practisescene_5", ((LoadHotPatchCtrl)LoadingCtrl.getInstance().GetCurrent()).SceneName);
            Assert.NotNull(GameManager.Instance.transform.Find("TransitionPractise"));
        }

        [Fact]
        public void DraggingTheBirdAlongEachLetterStrokeMovesOnToTheNextWriteScene()
        {
            // After 150 frames the bird is expected at the first stroke's start. Tracing that
            // stroke should give both of its lines five positions, and 150 frames later the bird
            // should wait at the second stroke's start.
            SceneManager.LoadScene("writescene_1");
            Engine.RunFrames(150);
            Assert.Equal(Strokes[0][0], game.m_Player.transform.position);
            Trace(Strokes[0]);
            Assert.Equal(5, game.m_TouchLines[0].GetComponent<LineRenderer>().positionCount);
            Assert.Equal(5, game.m_ReadyLine[0].GetComponent<LineRenderer>().positionCount);
            Engine.RunFrames(150);
            Assert.Equal(Strokes[1][0], game.m_Player.transform.position);
            Trace(Strokes[1]);
            // After the last stroke, every fruit is expected to report IsTrigger and the game to
            // be over, with writescene_2 active within 300 frames.
            Assert.All(game.m_PickupThingsController.GetComponentsInChildren<PickupThing>(), fruit => Assert.True(fruit.IsTrigger));
            Assert.True(game.IsGameOver);
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "writescene_2", 300));
        }
    }
}
