// Part of the stand-in for the Unity engine (UnityEngine): the frame loop that the host (the example,
// a test) drives in place of the Unity player, the MonoBehaviour lifecycle, trigger contacts,
// coroutines, Invoke, deferred Destroy and Instantiate's deep copy. Time is simulated: every frame
// lasts FrameTime.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The Unity player's part: the host calls Start once, then Step, RunFrames or RunUntil.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Task> trackedTasks = new List<Task>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();

        /// <summary>How long a frame waits at most for real I/O started in earlier frames.</summary>
        public static TimeSpan IoTimeout = TimeSpan.FromSeconds(60);

        /// <summary>
        /// Runs the [RuntimeInitializeOnLoadMethod] methods of the loaded assemblies around the load of
        /// the first scene, as the player does at start.
        /// </summary>
        public static void Start(string firstScene)
        {
            List<KeyValuePair<MethodInfo, RuntimeInitializeLoadType>> methods = new List<KeyValuePair<MethodInfo, RuntimeInitializeLoadType>>();
            string engineName = typeof(Engine).Assembly.GetName().Name;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == engineName)))
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type type in types)
                {
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        RuntimeInitializeOnLoadMethodAttribute attribute = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (attribute != null)
                            methods.Add(new KeyValuePair<MethodInfo, RuntimeInitializeLoadType>(method, attribute.loadType));
                    }
                }
            }
            // Only the BeforeSceneLoad and AfterSceneLoad load types run here, and any other value
            // the attribute carries is skipped, whereas Unity also runs its earlier load types,
            // such as SubsystemRegistration and AfterAssembliesLoaded, before BeforeSceneLoad.
            foreach (var pair in methods.Where(m => m.Value == RuntimeInitializeLoadType.BeforeSceneLoad))
                pair.Key.Invoke(null, null);
            SceneManager.LoadNow(firstScene);
            foreach (var pair in methods.Where(m => m.Value == RuntimeInitializeLoadType.AfterSceneLoad))
                pair.Key.Invoke(null, null);
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            WaitForIo();
            Time.Advance(FrameTime);
            while (posted.TryDequeue(out Action action))
                Lifecycle.Guard(action);

            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started && behaviour.awoken && behaviour.isActiveAndEnabled && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    Lifecycle.CallStart(behaviour);
                }
            }
            RunContacts();
            // Only Update and LateUpdate are sent each frame, and FixedUpdate is never called in
            // this stub, unlike Unity, which calls it on a fixed timestep ahead of Update.
            RunLifecycle("Update");
            RunCoroutines();
            RunInvocations();
            RunLifecycle("LateUpdate");
            RunDestroys();
            SceneManager.LoadPending();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !Application.isQuitting; i++)
                Step();
        }

        /// <summary>Runs frames until the condition holds or maxFrames have run; true when it held.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                    return true;
                Step();
            }
            return condition();
        }

        /// <summary>Destroys every object and clears the engine's state, for the next test.</summary>
        public static void Reset()
        {
            WaitForIo();
            foreach (GameObject go in gameObjects.ToArray())
                if (go.transform.parent == null)
                    DestroyNow(go);
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            contacts.Clear();
            while (posted.TryDequeue(out _))
            {
            }
            Time.Reset();
            SceneManager.Reset();
            Resources.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
            Debug.Reset();
            Input.Reset();
            HelperState.Reset();
        }

        internal static void Track(Task task)
        {
            lock (trackedTasks)
                trackedTasks.Add(task);
        }

        internal static void Post(Action action)
        {
            posted.Enqueue(action);
        }

        static void WaitForIo()
        {
            Task[] tasks;
            lock (trackedTasks)
            {
                tasks = trackedTasks.ToArray();
                trackedTasks.Clear();
            }
            if (tasks.Length > 0)
            {
                try { Task.WaitAll(tasks, IoTimeout); }
                catch (AggregateException) { }
            }
        }

        internal static void Register(GameObject go)
        {
            gameObjects.Add(go);
        }

        internal static void Register(Behaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        internal static IEnumerable<GameObject> AllGameObjects()
        {
            return gameObjects.Where(go => !go.destroyed).ToArray();
        }

        internal static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in AllGameObjects().Where(go => go.transform.parent == null && go.name == rootName && go.activeInHierarchy))
                {
                    Transform found = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
                    if (found != null && found.gameObject.activeInHierarchy)
                        return found.gameObject;
                }
                return null;
            }
            return AllGameObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            if (type == typeof(GameObject))
                return AllGameObjects().Where(go => go.activeInHierarchy).Cast<Object>();
            return AllGameObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components)
                .Where(c => type.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour b) || b.enabled))
                .Cast<Object>();
        }

        static void RunLifecycle(string message)
        {
            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && !behaviour.destroyed && behaviour.isActiveAndEnabled)
                {
                    MethodInfo method = Lifecycle.FindMethod(behaviour.GetType(), message);
                    if (method != null)
                        Lifecycle.Call(behaviour, method, null);
                }
            }
        }

        /// <summary>
        /// The physics step's trigger messages: two enabled colliders of one kind (3D or 2D) whose boxes
        /// meet, one of them a trigger, get Enter in the first frame, Stay while they meet, Exit when they part.
        /// </summary>
        static void RunContacts()
        {
            var boxes = new List<(Component collider, bool trigger, Vector3 min, Vector3 max)>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && c.GetWorldBox(out Vector3 min, out Vector3 max))
                    boxes.Add((c, c.isTrigger, min, max));
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (c.enabled && c.GetWorldBox(out Vector2 min, out Vector2 max))
                    boxes.Add((c, c.isTrigger, new Vector3(min.x, min.y, float.NegativeInfinity), new Vector3(max.x, max.y, float.PositiveInfinity)));
            HashSet<(Component, Component)> now = new HashSet<(Component, Component)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var a = boxes[i];
                    var b = boxes[j];
                    // Overlap is tested on axis-aligned world boxes, with no Rigidbody needed and
                    // layers ignored, unlike Unity, which tests the colliders' real shapes,
                    // applies the layer collision matrix and sends trigger messages only when one
                    // of the pair has a Rigidbody (or a Rigidbody2D in 2D).
                    if ((a.trigger || b.trigger) && a.collider is Collider2D == b.collider is Collider2D && a.min.x <= b.max.x && b.min.x <= a.max.x
                        && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z)
                        now.Add((a.collider, b.collider));
                }
            }
            foreach (var pair in now)
                SendContact(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p)))
                SendContact(pair, "Exit");
            contacts = now;
        }

        static void SendContact((Component a, Component b) pair, string phase)
        {
            string message = "OnTrigger" + phase + (pair.a is Collider2D ? "2D" : "");
            if (pair.a != null)
                pair.a.SendMessage(message, pair.b, SendMessageOptions.DontRequireReceiver);
            if (pair.b != null)
                pair.b.SendMessage(message, pair.a, SendMessageOptions.DontRequireReceiver);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine coroutine = new Coroutine(owner, routine) { methodName = methodName };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == (object)owner && match(c)).ToArray())
                coroutine.Stop();
        }

        static void RunCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done || !Ready(coroutine))
                    continue;
                Advance(coroutine);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static bool Ready(Coroutine coroutine)
        {
            object wait = coroutine.waitingFor;
            if (wait is WaitForSeconds)
                return Time.time >= coroutine.resumeAt;
            if (wait is Coroutine other)
                return other.done;
            if (wait is AsyncOperation operation)
                return operation.isDone;
            if (wait is CustomYieldInstruction custom)
                return !custom.keepWaiting;
            return Time.frameCount > coroutine.yieldFrame;
        }

        /// <summary>Moves the coroutine on to its next yield, running nested enumerators at once.</summary>
        static void Advance(Coroutine coroutine)
        {
            while (!coroutine.done)
            {
                IEnumerator top = coroutine.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    coroutine.Stop();
                    Debug.LogException(e);
                    return;
                }
                if (coroutine.done)
                    return;
                if (!more)
                {
                    coroutine.stack.Pop();
                    if (coroutine.stack.Count == 0)
                        coroutine.done = true;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    coroutine.stack.Push(nested);
                    continue;
                }
                coroutine.waitingFor = current;
                coroutine.yieldFrame = Time.frameCount;
                if (current is WaitForSeconds wait)
                    coroutine.resumeAt = Time.time + wait.seconds;
                return;
            }
        }

        static void RunInvocations()
        {
            foreach (MonoBehaviour behaviour in behaviours.OfType<MonoBehaviour>().Where(b => b.invocations.Count > 0).ToArray())
            {
                foreach (MonoBehaviour.Invocation invocation in behaviour.invocations.ToArray())
                {
                    if (behaviour.destroyed || Time.time < invocation.Due || !behaviour.invocations.Contains(invocation))
                        continue;
                    if (invocation.RepeatRate > 0f)
                        invocation.Due += invocation.RepeatRate;
                    else
                        behaviour.invocations.Remove(invocation);
                    MethodInfo method = Lifecycle.FindMethod(behaviour.GetType(), invocation.MethodName);
                    if (method == null)
                        Debug.LogError("Trying to Invoke method: " + behaviour.GetType().Name + "." + invocation.MethodName + " couldn't be called.");
                    else
                        Lifecycle.Call(behaviour, method, null);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float at)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, at));
        }

        static void RunDestroys()
        {
            foreach (var pair in pendingDestroys.ToArray())
            {
                if (pair.Value <= Time.time)
                {
                    pendingDestroys.Remove(pair);
                    DestroyNow(pair.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    Lifecycle.Deactivate(go);
                DestroyTree(go);
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component component)
            {
                if (component is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of '" + component.name + "'.");
                    return;
                }
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                DestroyTree(child.gameObject);
            foreach (Component component in go.components.ToArray())
                DestroyComponent(component);
            go.destroyed = true;
            gameObjects.Remove(go);
        }

        static void DestroyComponent(Component component)
        {
            if (component is Behaviour behaviour)
            {
                if (behaviour.enableCalled)
                    Lifecycle.Disable(behaviour);
                if (behaviour.awoken)
                    Lifecycle.Send(behaviour, "OnDestroy");
                behaviours.Remove(behaviour);
                if (behaviour is MonoBehaviour mono)
                {
                    StopCoroutines(mono, c => true);
                    mono.invocations.Clear();
                }
            }
            component.destroyed = true;
        }

        internal static void SendToAll(string message, object argument)
        {
            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                MethodInfo method = Lifecycle.FindMethod(behaviour.GetType(), message);
                if (method != null && !behaviour.destroyed)
                    Lifecycle.Call(behaviour, method, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
        }

        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in gameObjects.ToArray())
                if (go.transform.parent == null && !go.keptOnLoad && !go.destroyed)
                    DestroyNow(go);
        }
    }

    /// <summary>The Unity messages a Behaviour receives, found by name as Unity finds them.</summary>
    internal static class Lifecycle
    {
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            var key = new KeyValuePair<Type, string>(type, name);
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                        .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                }
                methods[key] = found;
            }
            return found;
        }

        internal static object Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Send(Behaviour behaviour, string message)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), message);
            if (method != null && method.GetParameters().Length == 0)
                Call(behaviour, method, null);
        }

        internal static void CallStart(Behaviour behaviour)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), "Start");
            if (method == null || method.GetParameters().Length != 0)
                return;
            if (method.ReturnType == typeof(IEnumerator) && behaviour is MonoBehaviour mono)
            {
                IEnumerator routine = (IEnumerator)Call(behaviour, method, null);
                if (routine != null)
                    Engine.StartCoroutine(mono, routine, "Start");
            }
            else
            {
                Call(behaviour, method, null);
            }
        }

        /// <summary>A component just added: Awake and OnEnable when its object is active.</summary>
        internal static void Added(Component component)
        {
            if (component is Behaviour behaviour)
            {
                Engine.Register(behaviour);
                if (component.gameObject.activeInHierarchy)
                    Wake(behaviour);
            }
        }

        static void Wake(Behaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.enableCalled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                Enable(behaviour);
        }

        internal static void Enable(Behaviour behaviour)
        {
            behaviour.enableCalled = true;
            Send(behaviour, "OnEnable");
        }

        internal static void Disable(Behaviour behaviour)
        {
            behaviour.enableCalled = false;
            Send(behaviour, "OnDisable");
        }

        /// <summary>The object and its active children became active in the hierarchy.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToArray())
                Wake(behaviour);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Activate(child.gameObject);
        }

        /// <summary>The object is about to leave the hierarchy's active part: OnDisable, coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Deactivate(child.gameObject);
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToArray())
            {
                if (behaviour.enableCalled)
                    Disable(behaviour);
                if (behaviour is MonoBehaviour mono)
                    Engine.StopCoroutines(mono, c => true);
            }
        }
    }

    /// <summary>
    /// Instantiate's deep copy: the object tree with its components, the serialized fields copied and
    /// references to objects inside the copy pointed at their copies.
    /// </summary>
    internal static class Cloner
    {
        internal static Dictionary<Object, Object> CloneTree(GameObject source, Transform parent, bool worldSpace)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyObjects(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component original && !(original is Transform))
                    CopyFields(original, pair.Value, map);
            if (parent != null)
                copy.transform.SetParent(parent, worldSpace);
            if (copy.activeInHierarchy)
                Lifecycle.Activate(copy);
            return map;
        }

        static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfFlag = source.activeSelfFlag;
            map[source] = copy;
            if (source.transform is RectTransform)
                copy.AddComponentInternal(typeof(RectTransform), false);
            copy.transform.CopyFrom(source.transform);
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform || component.destroyed)
                    continue;
                Component clone = Component.Create(component.GetType(), copy);
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyObjects(child.gameObject, map);
                childCopy.transform.SetParentRaw(copy.transform);
            }
            foreach (Behaviour behaviour in copy.components.OfType<Behaviour>())
                Engine.Register(behaviour);
            return copy;
        }

        static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            bool engineType = IsEngineType(source.GetType());
            for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engineType && !IsSerialized(field))
                        continue;
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                        continue;
                    if (field.GetValue(source) is UnityEventBase sourceEvent)
                    {
                        // Unity's serializer always makes the event, also where the field has no initializer.
                        UnityEventBase targetEvent = (UnityEventBase)field.GetValue(target) ?? (UnityEventBase)Activator.CreateInstance(field.FieldType, true);
                        field.SetValue(target, targetEvent);
                        foreach (PersistentCall call in sourceEvent.persistentCalls)
                            targetEvent.persistentCalls.Add(new PersistentCall { target = (Object)CopyValue(call.target, map, true), methodName = call.methodName, argument = call.argument });
                        continue;
                    }
                    field.SetValue(target, CopyValue(field.GetValue(source), map, engineType));
                }
            }
            if (source is Behaviour sourceBehaviour)
                ((Behaviour)target).enabledRaw = sourceBehaviour.enabled;
        }

        static bool IsEngineType(Type type)
        {
            return type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
        }

        static bool IsSerialized(FieldInfo field)
        {
            if (field.IsInitOnly || field.IsNotSerialized)
                return false;
            return field.IsPublic || field.IsDefined(typeof(SerializeField), false);
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, bool engineType)
        {
            // A null stays null in the copy, whereas Unity's serializer gives a null field of a
            // [Serializable] class type a new default instance.
            if (value == null)
                return null;
            if (value is Object obj)
                return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType)
                return value;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(CopyValue(copy.GetValue(i), map, engineType), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                    copy.Add(CopyValue(item, map, engineType));
                return copy;
            }
            if (type.IsSerializable && !engineType)
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // A non-engine class that is not [Serializable] becomes null here, which overwrites
            // what the clone's field initializer set, whereas Unity does not serialize such a
            // field, so the clone keeps its initializer's value.
            return engineType ? value : null;
        }
    }
}
