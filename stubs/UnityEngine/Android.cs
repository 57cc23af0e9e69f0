// Part of the stand-in for the Unity engine (UnityEngine): the Android bridge (AndroidJavaObject,
// AndroidJavaClass). It stands in for the host phone app: every call the scripts make into Java is
// recorded in AndroidJavaObject.Calls and answers with a default value (null, 0, false: no user,
// nothing paid, nothing installed), unless a test has set the reply of that method.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A Java object of the phone app. Calls on it are recorded, not run.</summary>
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>The class UnityPlayer's currentActivity field answers with.</summary>
        public const string ActivityClassName = "com.unity3d.player.UnityPlayerActivity";

        const string UnityPlayerClassName = "com.unity3d.player.UnityPlayer";

        /// <summary>One call into Java: the object's class, the member and the arguments.</summary>
        public sealed class CallRecord
        {
            /// <summary>"new", "Call", "Get" or "GetStatic".</summary>
            public string Kind { get; internal set; }

            public string ClassName { get; internal set; }

            public string Method { get; internal set; }

            public object[] Args { get; internal set; }

            public override string ToString()
            {
                return Kind + " " + ClassName + "." + Method + "(" + string.Join(", ", Args.Select(a => a == null ? "null" : a.ToString())) + ")";
            }
        }

        /// <summary>Every call made so far, in order. Tests read it; lock it while reading from another thread.</summary>
        public static readonly List<CallRecord> Calls = new List<CallRecord>();

        static readonly Dictionary<string, object> replies = new Dictionary<string, object>();

        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Record("new", "<init>", args);
        }

        internal AndroidJavaObject(string className, bool record)
        {
            this.className = className;
        }


        /// <summary>
        /// Only tests call this: from now on a call, field read or static read of this method or field
        /// name answers with value, converted to the type asked for. A Func&lt;object[], object&gt; value
        /// is called with the arguments and its result answered.
        /// </summary>
        public static void SetReply(string method, object value)
        {
            lock (replies)
                replies[method] = value;
        }

        /// <summary>Only tests call this: forgets the recorded calls.</summary>
        public static void ClearCalls()
        {
            lock (Calls)
                Calls.Clear();
        }

        /// <summary>Only tests call this: every method answers with its default value again.</summary>
        public static void ResetReplies()
        {
            lock (replies)
                replies.Clear();
        }

        public void Call(string methodName, params object[] args)
        {
            Record("Call", methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Record("Call", methodName, args);
            return Reply<ReturnType>(methodName, args);
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            Record("Get", fieldName, new object[0]);
            return Reply<FieldType>(fieldName, new object[0]);
        }

        /// <summary>UnityPlayer.currentActivity is the app's activity, whose calls are recorded too.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Record("GetStatic", fieldName, new object[0]);
            if (!HasReply(fieldName) && className == UnityPlayerClassName && fieldName == "currentActivity"
                && typeof(FieldType).IsAssignableFrom(typeof(AndroidJavaObject)))
            {
                return (FieldType)(object)new AndroidJavaObject(ActivityClassName, false);
            }
            return Reply<FieldType>(fieldName, new object[0]);
        }

        public void Dispose()
        {
        }

        void Record(string kind, string member, object[] args)
        {
            CallRecord record = new CallRecord();
            record.Kind = kind;
            record.ClassName = className;
            record.Method = member;
            record.Args = args == null ? new object[] { null } : (object[])args.Clone();
            lock (Calls)
                Calls.Add(record);
        }

        static bool HasReply(string method)
        {
            lock (replies)
                return replies.ContainsKey(method);
        }

        static T Reply<T>(string method, object[] args)
        {
            object value;
            lock (replies)
            {
                if (!replies.TryGetValue(method, out value))
                    return default(T);
            }
            Func<object[], object> compute = value as Func<object[], object>;
            if (compute != null)
                value = compute(args);
            if (value == null)
                return default(T);
            if (value is T)
                return (T)value;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
                return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            throw new InvalidCastException("The reply set for " + method + " is a " + value.GetType() + ", not a " + typeof(T));
        }
    }

    /// <summary>A Java class of the phone app; its static calls are recorded, not run.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false)
        {
        }
    }
}
