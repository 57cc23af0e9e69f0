/*
 * Exercises gameplay components on the engine: dragging to targets, tap buttons, the mini animator
 * and the FSM, 2D trigger events, images and audio loaded from URLs, spot lighting and
 * sprite-to-mesh linking. Objects are built in code with Add, spread along the x axis, and driven
 * by Input and Engine frame steps. Results are checked by position with Near, by counts and values
 * that callbacks record, or by the requests the test server received. Only the audio test starts
 * the whole game.
 */
using System.Collections.Generic;
using System.IO;
using AnimatorMiniModelClass;
using DragonBones;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class GameplayTests : GameTest
    {
        /// <summary>
        /// A null parent makes a root object; the x offset keeps objects apart, so colliders and
        /// drop points can be told apart by position.
        /// </summary>
        static T Add<T>(GameObject parent, string name, float x = 0) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent?.transform);
            go.transform.position = new Vector3(x, 0, 0);
            return go.AddComponent<T>();
        }

        static void Near(float x, Component actual)
        {
            // Positions within 0.001 units count as equal because moves end on floats; on failure,
            // the message shows the actual position.
            Assert.True(Vector3.Distance(new Vector3(x, 0, 0), actual.transform.position) < 1e-3f, actual.transform.position.ToString());
        }

        [Fact]
        public void DraggedFruitGoesHomeFromAWrongBasketOrTheTableAndSnapsIntoItsOwn()
        {
            Camera camera = AddMainCamera();
            // Apple, pear and plum start at -2, -4 and 0. The basket at 2 is a trigger, and only
            // the apple counts as correct for it.
            BoxCollider2D apple = Add<BoxCollider2D>(null, "apple", -2), pear = Add<BoxCollider2D>(null, "pear", -4), plum = Add<BoxCollider2D>(null, "plum");
            MoveTargetObject basket = Add<MoveTargetObject>(null, "basket", 2);
            basket.triggerName = "";
            basket.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            MoveTargetTouch drag = Add<MoveTargetTouch>(null, "level");
            // The basket itself can't be picked up; any other collider under the finger can.
            drag.Condition = go => go != basket.gameObject;
            drag.CheckCorrect = (moved, target) => moved == apple.gameObject;
            drag.MoveSpeed = 1; // the snap's move outlasts its 0.5 s scale
            drag.ScaleTargetVector = (moved, target) => Vector3.one;
            GameObject snapped = null, snappedFruit = null;
            drag.MoveTargetCompleteCallback = (moved, target) => { snapped = target; snappedFruit = moved; };
            // Each drop presses slightly off the fruit's centre, moves to x and releases. It then
            // allows 20 frames for any move back or snap.
            System.Action<BoxCollider2D, float> drop = (fruit, x) =>
            {
                Vector3 grip = new Vector3(0.2f, 0.2f);
                Input.Press(camera.WorldToScreenPoint(fruit.transform.position + grip));
                Engine.Step();
                Input.Move(camera.WorldToScreenPoint(new Vector3(x, 0) + grip));
                Engine.Step();
                Input.Release();
                Engine.Step();
                Near(x, fruit); // it leaves from where the finger lifted
                Engine.RunFrames(20);
            };

            // The pear dropped on the basket is wrong and returns to -4, the plum dropped on the
            // bare table at 4 returns to 0, and the apple dropped on the table returns to -2.
            drop(pear, 2);
            Near(-4, pear);
            drop(plum, 4);
            Near(0, plum);
            drop(apple, 0);
            Near(-2, apple);
            // The apple on the basket is correct and snaps to 2. A press on the pear while the
            // apple is still moving must not start a drag, so the pear stays at -4.
            drop(apple, 2);
            Input.Press(camera.WorldToScreenPoint(pear.transform.position)); // while the apple still moves
            Engine.Step();
            Input.Release();
            Engine.RunFrames(20);

            Near(2, apple);
            Near(-4, pear);
            Assert.Same(basket.gameObject, snapped);
            Assert.Same(apple.gameObject, snappedFruit);
        }

        [Fact]
        public void TriggerButtonTapRunsItsListenerOncePerInterval()
        {
            AddMainCamera();
            BoxCollider door = Add<BoxCollider>(null, "door");
            GraphicRaycaster menu = Add<GraphicRaycaster>(null, "menu");
            int taps = 0;
            // The TriggerButton adds to the door the EventTrigger that taps go through and the
            // TriggerButtonComponent that holds the blocking list.
            TriggerButton button = new TriggerButton(door.gameObject);
            button.AddClickListener(() => taps++);
            door.GetComponent<TriggerButtonComponent>().blockGraphic.Add(menu);
            button.IgnoreUI = true;
            Engine.Step();
            // What the EventSystem does when a finger taps the collider.
            System.Action tap = () => door.GetComponent<EventTrigger>().OnPointerClick(new PointerEventData(EventSystem.current));

            // Two taps in one frame give a single call; ten frames later a third tap counts again,
            // so the listener runs twice in all.
            tap();
            tap();
            Engine.RunFrames(10);
            tap();
            // The door is hidden and shown again: the menu's raycaster still counts it as blocking.
            door.gameObject.SetActive(false);
            door.gameObject.SetActive(true);
            Engine.Step();

            Assert.Equal(2, taps);
            Assert.Equal(GraphicRaycaster.BlockingObjects.All, menu.blockingObjects);
        }

        [Fact]
        public void MiniAnimatorPlaysAStateThenReturnsToIdleWhenItsConditionHolds()
        {
            GameObject hero = new GameObject("hero");
            hero.SetActive(false);
            // The hero is kept inactive while its states and parameters are added, so the animator
            // only starts once they all exist.
            AnimatorMini animator = hero.AddComponent<AnimatorMini>();
            animator.anim = hero.AddComponent<UnityArmatureComponent>();
            // Selection gives the parameter type: 2 for the bool done, 1 for the int lives and 0
            // for the float speed. They sit at indexes 0, 1 and 2, which is why GetInteger(1) and
            // GetFloat(2) match the lookups by name.
            animator.parameters.Add(new ParametersField { condition = "done", selection = 2 });
            animator.parameters.Add(new ParametersField { condition = "lives", selection = 1, int_value = -1 });
            animator.parameters.Add(new ParametersField { condition = "speed", selection = 0, float_value = -1 });
            // Each StateLabel child is a state named after its object, and motion is the armature
            // animation it plays, so idle shows as "1".
            Add<StateLabel>(hero, "idle").motion = 1;
            Add<ConditionLabel>(Add<StateLabel>(hero, "jump").gameObject, "toIdle")._fields.Add(new ConditionField { bool_value = true });
            hero.transform.Find("jump").GetComponent<StateLabel>().motion = 2;
            // Falls only when all its fields hold; speed > 0 does not, between two that do.
            ConditionLabel toFall = Add<ConditionLabel>(hero.transform.Find("jump").gameObject, "toFall");
            toFall.next_tag = "fall";
            toFall._fields.AddRange(new[] { new ConditionField { bool_value = true }, new ConditionField { condition = 2, selection = 1 }, new ConditionField { bool_value = true } });
            Add<StateLabel>(hero, "fall").motion = 3;
            // A slip is over at once: no fields, no exit time.
            Add<StateLabel>(hero, "slip").motion = 4;
            Add<ConditionLabel>(hero.transform.Find("slip").gameObject, "toIdle").HasExitTime = false;
            hero.SetActive(true);
            int jumps = 0, landings = 0;
            animator.AddListener("jump", false, () => jumps++);
            animator.AddListener("jump", true, () => landings++);
            // After one step idle is playing "1", and both the int and the float read -1, whether
            // looked up by name or by index.
            Engine.Step();
            Assert.Equal("1", animator.anim.animation.lastAnimationName);
            Assert.Equal(new object[] { -1, -1, -1f, -1f }, new object[] { animator.GetInteger("lives"), animator.GetInteger(1), animator.GetFloat("speed"), animator.GetFloat(2) });

            animator.SetBool("done", true);
            animator.ChangeState("jump");
            Assert.Equal("2", animator.anim.animation.lastAnimationName);
            Engine.RunFrames(60);

            // Sixty frames later the jump is over and idle is back, and the listener for entering
            // the jump ran exactly once.
            Assert.Equal(new object[] { "idle", "1", 1 }, new object[] { animator.current_state, animator.anim.animation.lastAnimationName, jumps });
            Assert.NotEqual(0, landings);

            // Slip has no exit time and no fields, so it returns to idle within the same call,
            // before any frame runs.
            animator.ChangeState("slip");
            Assert.Equal(new[] { "idle", "1" }, new[] { animator.current_state, animator.anim.animation.lastAnimationName });
        }

        /// <summary>
        /// Logs Enter as the name plus +, Exit as the name plus -, and Update as the bare name, so
        /// the log shows the order of the calls.
        /// </summary>
        class Step : FSMState
        {
            readonly string name;
            readonly List<string> log;
            public Step(FSMMachine machine, string name, List<string> log) : base(machine) { this.name = name; this.log = log; }
            public override void Enter() => log.Add(name + "+");
            public override void Exit() => log.Add(name + "-");
            public override void Update() => log.Add(name);
        }

        [Fact]
        public void StateMachineEntersIdleAndChangesStates()
        {
            FSMMachine machine = new FSMMachine();
            List<string> log = new List<string>();
            foreach (string name in new[] { "wait", "run" })
                machine.AddState(name, new Step(machine, name, log));

            // ChangeState before SetIdle leaves no run entry in the log; the first Update enters
            // the idle state, wait, and then updates it.
            machine.ChangeState("run");
            machine.SetIdle("wait");
            machine.Update();
            // Fly was never added, so this change logs nothing and wait stays current; the
            // following change to run logs wait- then run+.
            machine.ChangeState("fly");
            machine.ChangeState("run");
            machine.Update();

            Assert.Equal(new[] { "wait+", "wait", "wait-", "run+", "run" }, log);
        }

        [Fact]
        public void TriggerListenerReportsWhatItsObjectTouched()
        {
            UniversalTriggerListener bird = Add<UniversalTriggerListener>(null, "bird");
            bird.gameObject.AddComponent<BoxCollider2D>();
            UniversalTriggerListener bee = Add<UniversalTriggerListener>(null, "bee", 9);
            GameObject[] seen = null;
            // The handler gets the listener's object as sender and the other collider as e.target.
            TriggerEventSystem.OnTriggerEnter2D += (sender, e) => seen = new[] { sender, e.target };
            // Another listener goes away; the bird's subscriber stays.
            Object.Destroy(bee.gameObject);
            Engine.Step();
            // The apple's trigger at x 0.5 overlaps the bird's box collider at 0.
            BoxCollider2D apple = Add<BoxCollider2D>(null, "apple", 0.5f);
            apple.isTrigger = true;

            Engine.Step();

            Assert.Equal(new[] { bird.gameObject, apple.gameObject }, seen);
        }

        [Fact]
        public void ImageFromAUrlIsShownAndCachedOnDisk()
        {
            // A 3 by 5 PNG is served as cat.png; that size later shows the sprite was made from
            // these bytes.
            File.WriteAllBytes(Path.Combine(ApiDir, "cat.png"), new Texture2D(3, 5).EncodeToPNG());
            string url = Api.BaseUrl + "cat.png";
            Image image = Add<Image>(null, "icon");
            List<bool> shown = new List<bool>();

            // The image is loaded twice, with the sprite cleared in between. The server sees a
            // single request, so the second load comes from the copy on disk.
            for (int i = 1; i <= 2; i++)
            {
                image.sprite = null;
                AsyncImageBehaviour.Instance.SetImage(url, image, null, shown.Add);
                Assert.True(Engine.RunUntil(() => shown.Count == i, 60));
            }

            Assert.Equal(new[] { true, true }, shown);
            Assert.Equal(new[] { 3, 5 }, new[] { image.sprite.texture.width, image.sprite.texture.height });
            Assert.Single(RequestedPaths());
            Assert.True(File.Exists(AsyncImageBehaviour.Instance.path + AsyncImageBehaviour.Instance.GetFileName(url)));

            // The server has no dog.png, and the callback gets false for it.
            AsyncImageBehaviour.Instance.SetImage(Api.BaseUrl + "dog.png", image, null, shown.Add);
            Assert.True(Engine.RunUntil(() => shown.Count == 3, 60));
            Assert.False(shown[2]);
        }

        [Fact]
        public void ImageBytesBoundToASpriteRendererAreShown()
        {
            SpriteRenderer photo = Add<SpriteRenderer>(null, "photo");
            photo.sprite = Resources.Load<Sprite>("Sprites/moon");

            // BindTexture swaps the moon sprite for one made from the PNG bytes, so the sprite's
            // texture becomes 3 by 5.
            LoadTexture.BindTexture(photo, new Texture2D(3, 5).EncodeToPNG());

            Assert.Equal(new[] { 3, 5 }, new[] { photo.sprite.texture.width, photo.sprite.texture.height });
        }

        [Fact]
        public void NetworkAudioIsDownloadedCachedAndPlayed()
        {
            StartGame();
            File.WriteAllBytes(Path.Combine(ApiDir, "say.mp3"), new byte[] { 1, 2, 3 });
            string url = Api.BaseUrl + "say.mp3";
            AudioSource voice = Add<AudioSource>(null, "voice");
            // Counting starts here so that the requests StartGame already made are left out.
            int requests = Api.Requests.Count, ends = 0;

            // Each pass clears the clip, waits for playback to start and then for the i-th end
            // callback.
            for (int i = 1; i <= 2; i++)
            {
                voice.clip = null;
                AudioHelper.PlayNetworkAudio(voice, url, null, () => ends++);
                Assert.True(Engine.RunUntil(() => voice.isPlaying, 60));
                Assert.True(Engine.RunUntil(() => ends == i, 60));
            }

            // There is only one new request: the second play used the file saved under AudioCache.
            Assert.Equal(requests + 1, Api.Requests.Count);
            Assert.EndsWith(AudioHelper.GetFileName(url), voice.clip.name);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(DataDir + "/AudioCache/" + AudioHelper.GetFileName(url)));
        }

        [Fact]
        public void SpotLeadLightsItsTargetAndShadesTheRest()
        {
            SpriteRenderer hero = Add<SpriteRenderer>(null, "hero", 3), tree = Add<SpriteRenderer>(null, "tree");
            GameObject lead = new GameObject("lead");
            lead.SetActive(false);
            // The target is set while lead is inactive, so the component has it when it starts on
            // activation.
            lead.AddComponent<SpotLeadUtil>()._target = hero.gameObject;
            lead.SetActive(true);

            Engine.Step();

            // After one frame, a lead_obj exists whose ShadowBake light sits over the hero at x 3.
            Light spot = GameObject.Find("lead_obj").GetComponent<ShadowBake>()._light;
            Assert.True(spot.gameObject.activeSelf);
            Near(3, spot);
            Assert.Equal("LeadCommon/circle", spot.cookie.name);
            Assert.Equal("Sprites/Diffuse", tree.material.shader.name);
            Assert.NotEqual("Sprites/Diffuse", hero.material.shader.name);
        }

        [Fact]
        public void LinkedSpriteIsRedrawnOnItsMeshWhenSwapped()
        {
            GameObject moon = new GameObject("moon");
            moon.SetActive(false);
            LinkSpriteToMaterials link = moon.AddComponent<LinkSpriteToMaterials>();
            link._m = new Material(Shader.Find("Sprites/Default"));
            link.resource = Resources.Load<Sprite>("Sprites/moon");
            link.type = LinkSpriteToMaterials.Type.Circle;
            moon.SetActive(true);
            // A wide banner set to Rectangle in the Inspector.
            GameObject banner = new GameObject("banner");
            banner.SetActive(false);
            LinkSpriteToMaterials quad = banner.AddComponent<LinkSpriteToMaterials>();
            quad._m = link._m;
            quad.type = LinkSpriteToMaterials.Type.Rectangle;
            quad.resource = Sprite.Create(new Texture2D(512, 64), new Rect(0, 0, 512, 64), new Vector2(0.5f, 0.5f));
            banner.SetActive(true);
            Engine.Step();
            // A circle link gives 61 vertices and a rectangle gives 4.
            Assert.Equal(61, moon.GetComponent<MeshFilter>().mesh.vertices.Length);
            Assert.Equal(4, banner.GetComponent<MeshFilter>().mesh.vertices.Length);
            Vector3 corner = banner.GetComponent<MeshFilter>().mesh.vertices[1];
            // The texture is 512 by 64, so the quad's corner keeps the 8 to 1 ratio: for example
            // 256 / 32 = 8.
            Assert.Equal(8f, corner.x / corner.y, 3);

            // Changing the resource and type of a running component takes effect on the next
            // frame: the mesh becomes a 4-vertex quad and the material shows the sun texture.
            link.resource = Resources.Load<Sprite>("Sprites/sun");
            link.type = LinkSpriteToMaterials.Type.Rectangle;
            Engine.Step();

            Assert.Equal(4, moon.GetComponent<MeshFilter>().mesh.vertices.Length);
            Assert.Same(link.resource.texture, moon.GetComponent<MeshRenderer>().material.GetTexture("_MainTex"));
        }
    }
}
