using System;
using System.Collections;
using UnityEngine;

namespace AsyncThread
{
    /// <summary>
    /// Delayed events: runs an action after a delay, as a coroutine on one object that survives scene
    /// loads, so scripts that are not MonoBehaviours (or are about to be destroyed) can wait too.
    /// A Coroutine returned by Create can be stopped with StopCoroutine before it fires.
    /// </summary>
    public class AsyncEvent : MonoBehaviour
    {
        private static AsyncEvent instance;

        /// <summary>
        /// The instance, created on first use on a new "AsyncEvent" object.
        /// </summary>
        public static AsyncEvent _instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("AsyncEvent");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<AsyncEvent>();
                }
                return instance;
            }
        }

        public static AsyncEvent reference
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Runs the action after delay seconds of game time (stops while Time.timeScale is 0).
        /// </summary>
        public Coroutine Create(Action action, float delay)
        {
            return Create(action, delay, false);
        }

        /// <summary>
        /// With ignoreTimeScale the delay is real (unscaled) time, so it also runs out while the
        /// game is paused.
        /// </summary>
        public Coroutine Create(Action action, float delay, bool ignoreTimeScale)
        {
            if (ignoreTimeScale)
            {
                return StartCoroutine(DelayRealtime(action, delay));
            }
            return StartCoroutine(Delay(action, delay));
        }

        private IEnumerator Delay(Action action, float delay)
        {
            yield return new WaitForSeconds(delay);
            action();
        }

        private IEnumerator DelayRealtime(Action action, float delay)
        {
            float endTime = Time.unscaledTime + delay;
            // Waits at least one frame, as WaitForSeconds does.
            do
            {
                yield return null;
            } while (Time.unscaledTime < endTime);
            action();
        }
    }
}
