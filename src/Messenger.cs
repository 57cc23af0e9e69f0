using System;
using System.Collections.Generic;

/// <summary>
/// What the Messenger classes share: the default mode and the check a broadcast makes when nobody
/// listens to its message.
/// </summary>
internal static class MessengerInternal
{
    /// <summary>
    /// Broadcasts without a mode may go unheard: many messages (PauseVideo, StopLevelQueue, the load
    /// messages) are sent whether or not a listener exists in the current scene.
    /// </summary>
    public static readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

    public static void OnBroadcasting(string eventType, bool hasListener, MessengerMode mode)
    {
        if (mode == MessengerMode.REQUIRE_LISTENER && !hasListener)
        {
            throw new InvalidOperationException("Broadcasting message \"" + eventType + "\" but no listener found.");
        }
    }
}

/// <summary>
/// Message broadcast (no arguments). Listeners register under a message name and are called in
/// the order they were added. Each argument signature (Messenger, Messenger&lt;T&gt;, ...) keeps
/// its own table, so the same name used with different argument types reaches different listeners.
/// </summary>
public static class Messenger
{
    private static readonly Dictionary<string, Action> eventTable = new Dictionary<string, Action>();

    public static void AddListener(string eventType, Action handler)
    {
        Action d;
        eventTable.TryGetValue(eventType, out d);
        eventTable[eventType] = d + handler;
    }

    /// <summary>
    /// Removing a listener that is not registered does nothing; the last one removed drops the entry.
    /// </summary>
    public static void RemoveListener(string eventType, Action handler)
    {
        Action d;
        if (!eventTable.TryGetValue(eventType, out d))
        {
            return;
        }
        d -= handler;
        if (d == null)
        {
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = d;
        }
    }

    public static void Broadcast(string eventType)
    {
        Action d;
        eventTable.TryGetValue(eventType, out d);
        MessengerInternal.OnBroadcasting(eventType, d != null, MessengerInternal.DEFAULT_MODE);
        // The delegate is a snapshot: a listener that adds or removes listeners while it runs
        // changes the next broadcast, not this one.
        if (d != null)
        {
            d();
        }
    }
}

/// <summary>
/// Message broadcast (one argument).
/// </summary>
public static class Messenger<T>
{
    private static readonly Dictionary<string, Action<T>> eventTable = new Dictionary<string, Action<T>>();

    public static void AddListener(string eventType, Action<T> handler)
    {
        Action<T> d;
        eventTable.TryGetValue(eventType, out d);
        eventTable[eventType] = d + handler;
    }

    public static void RemoveListener(string eventType, Action<T> handler)
    {
        Action<T> d;
        if (!eventTable.TryGetValue(eventType, out d))
        {
            return;
        }
        d -= handler;
        if (d == null)
        {
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = d;
        }
    }

    public static void Broadcast(string eventType, T arg1)
    {
        Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// With REQUIRE_LISTENER a message nobody listens to throws instead of being dropped.
    /// </summary>
    public static void Broadcast(string eventType, T arg1, MessengerMode mode)
    {
        Action<T> d;
        eventTable.TryGetValue(eventType, out d);
        MessengerInternal.OnBroadcasting(eventType, d != null, mode);
        if (d != null)
        {
            d(arg1);
        }
    }
}

/// <summary>
/// Message broadcast (two arguments). Used by the hot-patch scripts (CLRBindings names
/// Messenger&lt;string, string&gt; and Messenger&lt;string, GameObject&gt;).
/// </summary>
public static class Messenger<T, U>
{
    private static readonly Dictionary<string, Action<T, U>> eventTable = new Dictionary<string, Action<T, U>>();

    public static void AddListener(string eventType, Action<T, U> handler)
    {
        Action<T, U> d;
        eventTable.TryGetValue(eventType, out d);
        eventTable[eventType] = d + handler;
    }

    public static void RemoveListener(string eventType, Action<T, U> handler)
    {
        Action<T, U> d;
        if (!eventTable.TryGetValue(eventType, out d))
        {
            return;
        }
        d -= handler;
        if (d == null)
        {
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = d;
        }
    }

    public static void Broadcast(string eventType, T arg1, U arg2)
    {
        Action<T, U> d;
        eventTable.TryGetValue(eventType, out d);
        MessengerInternal.OnBroadcasting(eventType, d != null, MessengerInternal.DEFAULT_MODE);
        if (d != null)
        {
            d(arg1, arg2);
        }
    }
}

/// <summary>
/// Message broadcast (three arguments).
/// </summary>
public static class Messenger<T, U, V>
{
    private static readonly Dictionary<string, Action<T, U, V>> eventTable = new Dictionary<string, Action<T, U, V>>();

    public static void AddListener(string eventType, Action<T, U, V> handler)
    {
        Action<T, U, V> d;
        eventTable.TryGetValue(eventType, out d);
        eventTable[eventType] = d + handler;
    }

    public static void RemoveListener(string eventType, Action<T, U, V> handler)
    {
        Action<T, U, V> d;
        if (!eventTable.TryGetValue(eventType, out d))
        {
            return;
        }
        d -= handler;
        if (d == null)
        {
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = d;
        }
    }

    public static void Broadcast(string eventType, T arg1, U arg2, V arg3)
    {
        Action<T, U, V> d;
        eventTable.TryGetValue(eventType, out d);
        MessengerInternal.OnBroadcasting(eventType, d != null, MessengerInternal.DEFAULT_MODE);
        if (d != null)
        {
            d(arg1, arg2, arg3);
        }
    }
}
