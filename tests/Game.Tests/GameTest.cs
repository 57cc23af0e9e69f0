using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Base of every test that runs the game: a clean engine, the game's singletons, message tables
    /// and armature factories cleared, an empty persistentDataPath of its own and the API stand-in on a free port,
    /// with the game's hosts pointed at it.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string DataDir;
        protected readonly string ApiDir;
        protected readonly ApiServer.Server Api;

        protected GameTest()
        {
            Engine.Reset();
            ResetGameStatics();
            DragonBones.UnityFactory.factory.Clear(true);
            DragonBonesDORSAVIK.UnityFactory.factory.Clear(true);
            AndroidJavaObject.ClearCalls();
            AndroidJavaObject.ResetReplies();
            string root = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
            DataDir = Path.Combine(root, "persistent");
            ApiDir = Path.Combine(root, "api");
            Directory.CreateDirectory(DataDir);
            Directory.CreateDirectory(ApiDir);
            Application.persistentDataPath = DataDir;
            Api = new ApiServer.Server(ApiDir, 0);
            Api.Start();
            AppConst.ApiHost = Api.BaseUrl;
            AppConst.ApiEnglishHost = Api.BaseUrl;
            AppConst.CommonHost = Api.BaseUrl;
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            Api.Dispose();
            try { Directory.Delete(Path.GetDirectoryName(DataDir), true); } catch (IOException) { }
        }

        /// <summary>The API stand-in answers path with this JSON.</summary>
        protected void Reply(string path, string json)
        {
            string file = Path.Combine(ApiDir, path + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json);
        }

        protected string[] RequestedPaths()
        {
            return Api.Requests.Select(r => r.Path).ToArray();
        }

        /// <summary>The launch scene's root objects, as the Unity player's scene data would make them.</summary>
        protected static LaunchBehaviour BuildLaunchScene()
        {
            new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
            DragonBones.UnityArmatureComponent armature = new GameObject("Earth").AddComponent<DragonBones.UnityArmatureComponent>();
            GameObject launch = new GameObject("Launch");
            launch.SetActive(false);
            LaunchBehaviour behaviour = launch.AddComponent<LaunchBehaviour>();
            behaviour.armatureEarth = armature;
            behaviour.audioDub = launch.AddComponent<AudioSource>();
            launch.SetActive(true);
            return behaviour;
        }

        /// <summary>Starts the game at the launch scene and runs until MainScene is active.</summary>
        protected void StartGame()
        {
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "LaunchScene")
                    BuildLaunchScene();
            };
            Engine.Start("LaunchScene");
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene", 300));
        }

        /// <summary>The scene's main camera, as the level scenes have it: orthographic, 10 units back.</summary>
        protected static Camera AddMainCamera()
        {
            Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
            camera.tag = "MainCamera";
            camera.orthographic = true;
            camera.transform.position = new Vector3(0, 0, -10);
            return camera;
        }

        protected static T Find<T>(string path) where T : Component
        {
            return GameManager.Instance.transform.Find(path).GetComponent<T>();
        }

        protected static void Click(string path)
        {
            GameManager.Instance.transform.Find(path).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        }

        /// <summary>
        /// Clears what the game keeps in static fields: its singletons and message tables, those of
        /// the generic messengers (kept per closed type) included.
        /// </summary>
        static void ResetGameStatics()
        {
            Type[] messengers = { typeof(Messenger<bool>), typeof(Messenger<int>), typeof(Messenger<bool, GameObject, GameObject>) };
            foreach (Type type in typeof(GameManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition).Concat(messengers))
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.IsLiteral)
                        continue;
                    if (field.FieldType == type && !field.IsInitOnly)
                        field.SetValue(null, null);
                    else if (type.Name.Split('`')[0] == "Messenger" && field.GetValue(null) is IDictionary table)
                        table.Clear();
                }
            }
        }
    }
}
