// Part of the stand-in for the Unity engine (UnityEngine): UnityEngine.Events, the UnityAction
// delegates and the UnityEvent listener lists that UI components raise.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary>
    /// A listener set in the prefab: a method of a component, with an optional fixed argument.
    /// </summary>
    internal sealed class PersistentCall
    {
        internal Object target;
        internal string methodName;
        internal object argument;

        internal void Invoke()
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = null;
            if (method.GetParameters().Length == 1)
                args = new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType) };
            method.Invoke(target, args);
        }
    }

    /// <summary>
    /// The prefab's persistent calls, then the runtime listeners in the order they were added.
    /// Instantiate copies the persistent calls (pointed at the copy) and not the runtime listeners,
    /// as in Unity.
    /// </summary>
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();
        internal readonly List<PersistentCall> persistentCalls = new List<PersistentCall>();

        protected void InvokePersistent()
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
                call.Invoke();
        }

        protected void Add(Delegate call)
        {
            if (call != null)
                listeners.Add(call);
        }

        protected void Remove(Delegate call)
        {
            listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}
