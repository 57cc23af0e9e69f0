// Part of the stand-in for the Unity engine (UnityEngine): simulated Time, Application and its folders,
// Debug to standard output, Screen, Input, scene loading, Resources (prefabs read from JSON, blank
// art placeholders, text assets) and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float frame)
        {
            frameCount++;
            deltaTime = frame * timeScale;
            time += deltaTime;
            unscaledTime += frame;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            time = 0f;
            unscaledTime = 0f;
            deltaTime = 0f;
            frameCount = 0;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static LogCallback registeredCallback;

        public static event LogCallback logMessageReceived;

        /// <summary>The folders are the host's to set; by default they lie beside the program.</summary>
        public static string persistentDataPath;
        public static string streamingAssetsPath;
        public static string dataPath;
        public static string version = "1.0.0";
        public static string identifier = "com.example.game";
        /// <summary>
        /// platform, isMobilePlatform and internetReachability are plain fields that the host sets,
        /// unlike Unity, where they are read-only and report the device the game runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isEditor;
        public static bool isMobilePlatform = true;

        /// <summary>Set by Quit: the host stops running frames.</summary>
        public static bool isQuitting { get; private set; }

        /// <summary>The URLs the game asked the phone to open, in order.</summary>
        public static readonly List<string> openedUrls = new List<string>();

        static Application()
        {
            Reset();
        }

        internal static void Reset()
        {
            string root = AppContext.BaseDirectory;
            persistentDataPath = Path.Combine(root, "PersistentData");
            streamingAssetsPath = Path.Combine(root, "StreamingAssets");
            dataPath = root;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            isQuitting = false;
            registeredCallback = null;
            logMessageReceived = null;
            openedUrls.Clear();
        }

        public static void OpenURL(string url)
        {
            // Nothing is opened here, unlike Unity, which hands the URL to the system; the call is
            // only printed and appended to openedUrls.
            Debug.Log("Application.OpenURL " + url);
            openedUrls.Add(url);
        }

        public static void Quit()
        {
            if (isQuitting)
                return;
            isQuitting = true;
            Engine.SendToAll("OnApplicationQuit", null);
        }

        [Obsolete("Use logMessageReceived")]
        public static void RegisterLogCallback(LogCallback handler)
        {
            registeredCallback = handler;
        }

        internal static bool HasLogListeners
        {
            get { return registeredCallback != null || logMessageReceived != null; }
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            registeredCallback?.Invoke(condition, stackTrace, type);
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        [ThreadStatic] static bool inCallback;

        internal static void Reset()
        {
            inCallback = false;
        }

        public static void Log(object message)
        {
            Write(message, LogType.Log, null);
        }

        public static void LogWarning(object message)
        {
            Write(message, LogType.Warning, null);
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error, null);
        }

        public static void LogException(Exception exception)
        {
            Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace ?? "");
        }

        static void Write(object message, LogType type, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : type + ": ";
            Console.WriteLine(prefix + text);
            if (type == LogType.Exception)
                Console.WriteLine(stackTrace);
            // The stack trace is only worked out for a listener.
            if (inCallback || !Application.HasLogListeners)
                return;
            inCallback = true;
            try
            {
                Application.RaiseLog(text, stackTrace ?? new System.Diagnostics.StackTrace(2, false).ToString(), type);
            }
            finally
            {
                inCallback = false;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size and orientation are fixed fields that the host may write, unlike Unity, where
        /// width and height are read-only and report the real screen.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait;
        public static bool autorotateToPortraitUpsideDown;
        public static bool autorotateToLandscapeLeft = true;
        public static bool autorotateToLandscapeRight = true;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    /// <summary>
    /// One finger, which a test moves: Press and Release take effect from the next frame. It is both
    /// the touch and the mouse, as on a phone.
    /// </summary>
    public static class Input
    {
        static Vector3 position;
        static bool pressed;
        static int downFrame = -1;
        static int upFrame = -1;

        internal static void Reset()
        {
            position = Vector3.zero;
            pressed = false;
            downFrame = -1;
            upFrame = -1;
        }

        /// <summary>For tests: the finger goes down at the screen position.</summary>
        public static void Press(Vector3 screenPosition)
        {
            position = screenPosition;
            pressed = true;
            downFrame = Time.frameCount + 1;
        }

        /// <summary>For tests: the finger (held or not) moves to the screen position.</summary>
        public static void Move(Vector3 screenPosition)
        {
            position = screenPosition;
        }

        /// <summary>For tests: the finger lifts.</summary>
        public static void Release()
        {
            pressed = false;
            upFrame = Time.frameCount + 1;
        }

        public static Vector3 mousePosition
        {
            get { return position; }
        }

        /// <summary>One finger while pressed and in the frame it lifts, as on the phone.</summary>
        public static int touchCount
        {
            get { return pressed || Time.frameCount == upFrame ? 1 : 0; }
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Time.frameCount == downFrame;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Time.frameCount == upFrame;
        }

        public static Touch GetTouch(int index)
        {
            if (index >= touchCount)
                throw new ArgumentException("Index out of bounds.");
            // Only position is set on the touch here, whereas Unity's touch also carries its phase
            // and finger id.
            return new Touch { position = position };
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }

        public byte[] bytes
        {
            get { return System.Text.Encoding.UTF8.GetBytes(text); }
        }
    }

    public static class Resources
    {
        /// <summary>The folder that stands for Assets/Resources; by default the one beside the program.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        internal static void Reset()
        {
            prefabs.Clear();
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            // With no type, only a prefab is looked for here: a path that names just a text file
            // gives null, unlike Unity, which returns the first asset of any type at that path.
            return Load(path, typeof(Object));
        }

        /// <summary>
        /// A prefab from Resources/path.json; a component type gives that component of the prefab. A text
        /// asset from .txt, .json or .bytes. Art with no file is a blank placeholder named by its path.
        /// Anything else with no file is null, as in Unity.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(root, path);
            if (systemTypeInstance == typeof(TextAsset))
            {
                foreach (string extension in new[] { ".txt", ".json", ".bytes" })
                    if (File.Exists(file + extension))
                        return new TextAsset(File.ReadAllText(file + extension)) { name = Path.GetFileName(path) };
                return null;
            }
            bool wantsPrefab = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance);
            if (wantsPrefab)
            {
                GameObject prefab = LoadPrefab(path);
                // A particle system with no prefab file gets a new cached object holding that
                // component, unlike Unity, which returns null for a missing asset.
                if (prefab == null && systemTypeInstance == typeof(ParticleSystem))
                {
                    prefab = new GameObject(path, true);
                    prefab.AddComponentInternal(systemTypeInstance, false);
                    prefabs[path] = prefab;
                }
                if (prefab == null || systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject))
                    return prefab;
                return prefab.GetComponent(systemTypeInstance);
            }
            // Any other asset type with no file gives a new blank object named by its path, unlike
            // Unity, which returns null when nothing is at the path.
            Object art = (Object)Activator.CreateInstance(systemTypeInstance, true);
            art.name = path;
            return art;
        }

        static GameObject LoadPrefab(string path)
        {
            if (prefabs.TryGetValue(path, out GameObject cached))
                return cached;
            string file = Path.Combine(root, path + ".json");
            if (!File.Exists(file))
                return null;
            GameObject prefab = PrefabReader.Read(File.ReadAllText(file));
            prefabs[path] = prefab;
            return prefab;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // The operation is finished at once and nothing is freed, not even the prefab cache,
            // unlike Unity, which unloads unreferenced assets and completes later.
            AsyncOperation operation = new AsyncOperation();
            operation.SetDone();
            return operation;
        }
    }

    /// <summary>
    /// Reads a prefab in the JSON format of DESIGN.md: name, active, components (type and fields) and
    /// children. A string field value that names a path inside the prefab ("." is the root) is that
    /// object, or its component of the field's type. An event field (a Button's onClick) takes a list
    /// of persistent calls, each "path:Component.Method" or "path:Component.Method(argument)".
    /// </summary>
    internal static class PrefabReader
    {
        internal static GameObject Read(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                List<Action> references = new List<Action>();
                GameObject root = Build(document.RootElement, null, references);
                foreach (Action resolve in references)
                    resolve();
                return root;
            }
        }

        static GameObject Build(JsonElement element, GameObject parent, List<Action> references)
        {
            GameObject go = new GameObject(element.GetProperty("name").GetString(), true);
            if (element.TryGetProperty("active", out JsonElement active))
                go.activeSelfFlag = active.GetBoolean();
            if (parent != null)
                go.transform.SetParentRaw(parent.transform);
            if (element.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonElement entry in components.EnumerateArray())
                {
                    string typeName = entry.GetProperty("type").GetString();
                    Type type = FindType(typeName) ?? throw new InvalidOperationException("Prefab component type not found: " + typeName);
                    Component component = go.GetComponent(type) is Transform t && type == t.GetType() ? t : go.AddComponentInternal(type, false);
                    if (entry.TryGetProperty("fields", out JsonElement fields))
                    {
                        foreach (JsonProperty field in fields.EnumerateObject())
                        {
                            JsonElement value = field.Value.Clone();
                            references.Add(() => SetMember(component, field.Name, value, go));
                        }
                    }
                }
            }
            if (element.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement child in children.EnumerateArray())
                    Build(child, go, references);
            return go;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        static Type FindType(string name)
        {
            if (!types.TryGetValue(name, out Type found))
            {
                found = GameAssemblies()
                    .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .FirstOrDefault(t => typeof(Component).IsAssignableFrom(t) && (t.FullName == name || t.Name == name));
                types[name] = found;
            }
            return found;
        }

        static object PersistentCalls(JsonElement value, Type type, GameObject owner)
        {
            var unityEvent = (UnityEngine.Events.UnityEventBase)Activator.CreateInstance(type, true);
            foreach (JsonElement entry in value.EnumerateArray())
            {
                System.Text.RegularExpressions.Match call = System.Text.RegularExpressions.Regex.Match(entry.GetString(), @"^(.*):(\w+)\.(\w+)(?:\((.*)\))?$");
                Transform target = call.Groups[1].Value == "." ? owner.transform.root : owner.transform.root.Find(call.Groups[1].Value);
                unityEvent.persistentCalls.Add(new UnityEngine.Events.PersistentCall
                {
                    target = target.gameObject.GetComponent(FindType(call.Groups[2].Value)),
                    methodName = call.Groups[3].Value,
                    argument = call.Groups[4].Success ? call.Groups[4].Value : null
                });
            }
            return unityEvent;
        }

        /// <summary>The loaded assemblies that use the engine and those they reference, loaded if need be.</summary>
        static IEnumerable<System.Reflection.Assembly> GameAssemblies()
        {
            string engine = typeof(Component).Assembly.GetName().Name;
            List<System.Reflection.Assembly> found = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetName().Name == engine || a.GetReferencedAssemblies().Any(r => r.Name == engine)).ToList();
            for (int i = 0; i < found.Count; i++)
            {
                foreach (System.Reflection.AssemblyName reference in found[i].GetReferencedAssemblies())
                {
                    if (found.Any(a => a.GetName().Name == reference.Name))
                        continue;
                    try
                    {
                        System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(reference);
                        if (assembly.GetReferencedAssemblies().Any(r => r.Name == engine))
                            found.Add(assembly);
                    }
                    catch (IOException)
                    {
                    }
                }
            }
            return found;
        }

        static void SetMember(Component component, string name, JsonElement value, GameObject owner)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            for (Type t = component.GetType(); t != null; t = t.BaseType)
            {
                System.Reflection.FieldInfo field = t.GetField(name, flags | System.Reflection.BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(component, Convert(value, field.FieldType, owner));
                    return;
                }
                System.Reflection.PropertyInfo property = t.GetProperty(name, flags | System.Reflection.BindingFlags.DeclaredOnly);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(component, Convert(value, property.PropertyType, owner));
                    return;
                }
            }
            throw new InvalidOperationException("Prefab field not found: " + component.GetType().Name + "." + name);
        }

        static object Convert(JsonElement value, Type type, GameObject owner)
        {
            if (typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(type))
                return PersistentCalls(value, type, owner);
            switch (value.ValueKind)
            {
                case JsonValueKind.Null:
                    return null;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return value.GetBoolean();
                case JsonValueKind.Number:
                    return type.IsEnum ? Enum.ToObject(type, value.GetInt32()) : System.Convert.ChangeType(value.GetDouble(), type);
                case JsonValueKind.Array:
                    Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    List<object> items = value.EnumerateArray().Select(v => Convert(v, element, owner)).ToList();
                    if (type.IsArray)
                    {
                        Array array = Array.CreateInstance(element, items.Count);
                        for (int i = 0; i < items.Count; i++)
                            array.SetValue(items[i], i);
                        return array;
                    }
                    System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(type);
                    foreach (object item in items)
                        list.Add(item);
                    return list;
            }
            string text = value.GetString();
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (typeof(Object).IsAssignableFrom(type) && !typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
                return Resources.Load(text, type);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Transform target = text == "." ? owner.transform.root : owner.transform.root.Find(text);
                if (target == null)
                    throw new InvalidOperationException("Prefab path not found: " + text);
                return type == typeof(GameObject) ? (object)target.gameObject : target.gameObject.GetComponent(type);
            }
            return text;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.json under Application.persistentDataPath, read when first used and written
    /// on every change.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;

        internal static void Reset()
        {
            values = null;
        }

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                // The file is read again whenever persistentDataPath has changed since the last
                // read, so a host that moves the folder gets that folder's values.
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Application.persistentDataPath);
            // The file is written on every set, unlike Unity, which keeps changes in memory until
            // Save or quit and stores them in the platform's own place.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// Scenes hold no content here: loading one destroys the objects not kept by DontDestroyOnLoad,
    /// makes it the active scene and raises sceneLoaded, whose handlers (the host) build its objects.
    /// Loads asked for during a frame happen at the end of that frame, in order.
    /// </summary>
    public static class SceneManager
    {
        static Scene active;
        static readonly Queue<KeyValuePair<string, AsyncOperation>> pending = new Queue<KeyValuePair<string, AsyncOperation>>();

        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Reset()
        {
            active = new Scene();
            pending.Clear();
            sceneLoaded = null;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            // Any name is queued and loaded here, unlike Unity, which logs an error and loads
            // nothing for a scene that is not in the build.
            pending.Enqueue(new KeyValuePair<string, AsyncOperation>(sceneName, null));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            // The operation is marked done in one step at the end of the frame, unlike Unity,
            // which loads over several frames and reports progress along the way.
            AsyncOperation operation = new AsyncOperation();
            pending.Enqueue(new KeyValuePair<string, AsyncOperation>(sceneName, operation));
            return operation;
        }

        /// <summary>The loads asked for during the frame, in order.</summary>
        internal static void LoadPending()
        {
            while (pending.Count > 0)
            {
                KeyValuePair<string, AsyncOperation> load = pending.Dequeue();
                LoadNow(load.Key);
                load.Value?.SetDone();
            }
        }

        internal static void LoadNow(string sceneName)
        {
            Debug.Log("Load scene " + sceneName);
            Engine.DestroySceneObjects();
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
