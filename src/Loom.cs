using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Thread dispatch: RunAsync runs work on a thread-pool thread; QueueOnMainThread hands an action back to
/// Unity's main thread, where the one "Loom" object runs the queued actions in its Update, in the
/// order they were queued. Actions queued before Initialize wait for the first Update.
/// </summary>
public class Loom : MonoBehaviour
{
    private static Loom current;
    private static readonly List<Action> actions = new List<Action>();
    private readonly List<Action> currentActions = new List<Action>();

    /// <summary>
    /// Call on the main thread. Creates the Loom object once; it survives scene loads.
    /// </summary>
    public static void Initialize()
    {
        if (current == null)
        {
            GameObject go = new GameObject("Loom");
            DontDestroyOnLoad(go);
            current = go.AddComponent<Loom>();
        }
    }

    /// <summary>
    /// May be called from any thread.
    /// </summary>
    public static void QueueOnMainThread(Action action)
    {
        lock (actions)
        {
            actions.Add(action);
        }
    }

    /// <summary>
    /// The action must not touch Unity objects; an exception it throws is logged on the main thread.
    /// </summary>
    public static void RunAsync(Action action)
    {
        ThreadPool.QueueUserWorkItem(RunAction, action);
    }

    private static void RunAction(object state)
    {
        try
        {
            ((Action)state)();
        }
        catch (Exception ex)
        {
            QueueOnMainThread(() =>
            {
                Debug.LogException(ex);
            });
        }
    }

    void Update()
    {
        lock (actions)
        {
            currentActions.Clear();
            currentActions.AddRange(actions);
            actions.Clear();
        }
        // One failing action is logged and does not stop the ones queued after it.
        foreach (Action action in currentActions)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }
        currentActions.Clear();
    }
}
