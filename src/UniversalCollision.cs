/*
 * Relays Unity physics messages to static events that any code can subscribe to. A
 * UniversalCollisionListener or UniversalTriggerListener on a GameObject receives each collision
 * or trigger message. It calls SubmitResult with the name of a private static Set method, which it
 * finds by reflection and invokes with its own GameObject and a UniversalEventArgs for the other
 * object. Those methods raise the matching event on CollisionEventSystem or TriggerEventSystem, so
 * one event serves every listener and subscribers tell sources apart by the sender. Each listener
 * class counts its live instances, and the last one destroyed clears every subscriber of its
 * system.
 */
using System;
using System.Reflection;
using UnityEngine;

public sealed class CollisionEventSystem
{
    /// <summary>
    /// sender is the object that carries the listener; eventArgs describes the other object in the
    /// contact.
    /// </summary>
    public delegate void ReciverEvent(GameObject sender , UniversalEventArgs eventArgs );

    /// <summary>
    /// 2D碰撞开始
    /// </summary>
    public static event ReciverEvent OnCollisionEnter2D;
    /// <summary>
    /// 2D碰撞结束
    /// </summary>
    public static event ReciverEvent OnCollisionExit2D;
    /// <summary>
    /// 2D碰撞执行
    /// </summary>
    public static event ReciverEvent OnCollisionStay2D;
    
    /// <summary>
    /// 碰撞开始
    /// </summary>
    public static event ReciverEvent OnCollisionEnter;
    /// <summary>
    /// 碰撞结束
    /// </summary>
    public static event ReciverEvent OnCollisionExit;
    /// <summary>
    /// 碰撞执行
    /// </summary>
    public static event ReciverEvent OnCollisionStay;

    /// <summary>
    /// Private so that no instance is made; every member is static.
    /// </summary>
    private CollisionEventSystem()
    {}


    /// <summary>
    /// Private and reached only by name through reflection from UniversalCollisionListener, so
    /// renaming one breaks its string lookup.
    /// </summary>
    private static void SetOnCollisionEnter2D(GameObject sender,UniversalEventArgs eventArgs)
    {
        // The null-conditional call skips raising the event when nothing is subscribed.
        OnCollisionEnter2D?.Invoke(sender , eventArgs);
    }

    private static void SetOnCollisionExit2D(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnCollisionExit2D?.Invoke(sender , eventArgs);
    }

    private static void SetOnCollisionStay2D(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnCollisionStay2D?.Invoke(sender , eventArgs);
    }
    private static void SetOnCollisionEnter(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnCollisionEnter?.Invoke(sender , eventArgs);
    }

    private static void SetOnCollisionExit(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnCollisionExit?.Invoke(sender , eventArgs);
    }

    private static void SetOnCollisionStay(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnCollisionStay?.Invoke(sender , eventArgs);
    }

    /// <summary>
    /// Removes every subscriber from every event. It runs when the last listener is destroyed.
    /// </summary>
    public static void Dispose()
    {
        OnCollisionEnter2D = null;
        OnCollisionExit2D = null;
        OnCollisionEnter = null;
        OnCollisionExit = null;
        OnCollisionStay = null;
        OnCollisionStay2D = null;
    }
}

/// <summary>
/// Mirrors CollisionEventSystem for trigger messages; its Set methods are reached by name from
/// UniversalTriggerListener.
/// </summary>
public sealed class TriggerEventSystem
{
    public delegate void ReciverEvent(GameObject sender , UniversalEventArgs eventArgs );

    /// <summary>
    /// 2D碰撞开始
    /// </summary>
    public static event ReciverEvent OnTriggerEnter2D;
    /// <summary>
    /// 2D碰撞结束
    /// </summary>
    public static event ReciverEvent OnTriggerExit2D;
    /// <summary>
    /// 2D碰撞执行
    /// </summary>
    public static event ReciverEvent OnTriggerStay2D;
    
    /// <summary>
    /// 碰撞开始
    /// </summary>
    public static event ReciverEvent OnTriggerEnter;
    /// <summary>
    /// 碰撞结束
    /// </summary>
    public static event ReciverEvent OnTriggerExit;
    /// <summary>
    /// 碰撞执行
    /// </summary>
    public static event ReciverEvent OnTriggerStay;

    private TriggerEventSystem()
    { }


    private static void SetOnTriggerEnter2D(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnTriggerEnter2D?.Invoke(sender, eventArgs);
    }

    private static void SetOnTriggerExit2D(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnTriggerExit2D?.Invoke(sender, eventArgs);
    }

    private static void SetOnTriggerStay2D(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnTriggerStay2D?.Invoke(sender, eventArgs);
    }
    private static void SetOnTriggerEnter(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnTriggerEnter?.Invoke(sender, eventArgs);
    }

    private static void SetOnTriggerExit(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnTriggerExit?.Invoke(sender, eventArgs);
    }

    private static void SetOnTriggerStay(GameObject sender, UniversalEventArgs eventArgs)
    {
        OnTriggerStay?.Invoke(sender, eventArgs);
    }

    /// <summary>
    /// Run by UniversalTriggerListener when its last instance is destroyed. After that, subscribers
    /// must add their handlers again, even if new listeners appear.
    /// </summary>
    public static void Dispose()
    {
        OnTriggerEnter2D = null;
        OnTriggerExit2D = null;
        OnTriggerEnter = null;
        OnTriggerExit = null;
        OnTriggerStay = null;
        OnTriggerStay2D = null;
    }
}



/// <summary>
/// Built fresh for each message from the other object in the contact.
/// </summary>
public class UniversalEventArgs
{
    public GameObject target { get; }

    public Vector3 position { get; }

    public UniversalEventArgs(GameObject target)
    {
        this.target = target;
        // A snapshot taken when the message arrives; it does not follow later movement of target.
        this.position = this.target.transform.position;
    }


    public T GetComponent<T>()
    {
       return target.GetComponent<T>();
    }

    public void Destory<T>()
    {
        // The first test handles a Component; the second covers a UnityEngine.Object that is not a
        // Component.
        if (this.GetComponent<T>() is Component)
        {
            UnityEngine.Object.Destroy(target.GetComponent<T>() as Component);
            return;
        }

        if (this.GetComponent<T>() is UnityEngine.Object)
        {
            UnityEngine.Object.Destroy(target.GetComponent<T>() as UnityEngine.Object);
            return;
        }
    }
}

public class UniversalCollisionListener : MonoBehaviour
{
        // Listeners awake now; the shared subscribers are let go when the last one is destroyed.
        static int listeners;

        /// <summary>
        /// Counts this listener; OnDestroy takes it off the count again.
        /// </summary>
        private void Awake()
        {
            listeners++;
        }

        private void SubmitResult(string methodName,Collision2D collision)
        {
            // Invoke ignores its first argument for a static method, so passing this has no
            // effect. The lookup runs on every message, Stay messages included.
            typeof(CollisionEventSystem).GetMethod(methodName , BindingFlags.NonPublic | BindingFlags.Static).Invoke(this, new object[] { gameObject, new UniversalEventArgs(collision.gameObject)});
        }

        private void SubmitResult(string methodName, Collision collision)
        {
            typeof(CollisionEventSystem).GetMethod(methodName , BindingFlags.NonPublic | BindingFlags.Static).Invoke(this, new object[] { gameObject, new UniversalEventArgs(collision.gameObject) });
        }


        /// <summary>
        /// 3d 碰撞文法
        /// </summary>
        private void OnCollisionEnter(Collision collision)
        {
            // Each message passes the name of the Set method with the same suffix; the name must
            // match exactly, or GetMethod returns null.
            SubmitResult("SetOnCollisionEnter" ,collision);
        }

        /// <summary>
        /// 2d 碰撞文法
        /// </summary>
        private void OnCollisionEnter2D(Collision2D collision)
        {
            SubmitResult("SetOnCollisionEnter2D" ,collision);
        }

        private void OnCollisionExit(Collision collision)
        {
            SubmitResult("SetOnCollisionExit" , collision);
        }

        private void OnCollisionExit2D(Collision2D collision)
        {
            SubmitResult("SetOnCollisionExit2D" ,collision);
        }

        private void OnCollisionStay(Collision collision)
        {
            SubmitResult("SetOnCollisionStay" , collision);
        }


        private void OnCollisionStay2D(Collision2D collision)
        {
            SubmitResult("SetOnCollisionStay2D" , collision);
        }

        private void OnDestroy()
        {
            // Clears all collision subscribers once no other listener feeds them.
            if (--listeners == 0)
                CollisionEventSystem.Dispose();
        }
    }

public class UniversalTriggerListener : MonoBehaviour
{
    // Listeners awake now; the shared subscribers are let go when the last one is destroyed.
    static int listeners;

    /// <summary>
    /// This count is separate from the collision listener's, since each class has its own static
    /// field, so the two systems are cleared independently.
    /// </summary>
    private void Awake()
    {
        listeners++;
    }

    private void SubmitResult(string methodName, Collider2D collider2D)
    {
        this.get_methodInfo(methodName).Invoke(this, new object[] { gameObject, new UniversalEventArgs(collider2D.gameObject) });
    }

    private void SubmitResult(string methodName, Collider collider)
    {
        this.get_methodInfo(methodName).Invoke(this, new object[] { gameObject, new UniversalEventArgs(collider.gameObject) });
    }


    /// <summary>
    /// 获取方法反射元数据
    /// </summary>
    /// <param name="methodName"></param>
    /// <returns></returns>
    MethodInfo get_methodInfo(string methodName )
    {
        // Looks the method up on each call and caches nothing.
        return typeof(TriggerEventSystem).GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Static);
    }

    /// <summary>
    /// 2d 碰撞文法
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        SubmitResult("SetOnTriggerEnter2D", collision);
    }

    /// <summary>
    /// 2d 碰撞文法
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        SubmitResult("SetOnTriggerExit2D", collision);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        SubmitResult("SetOnTriggerStay2D", collision);
    }

    private void OnTriggerEnter(Collider other)
    {
        SubmitResult("SetOnTriggerEnter", other);
    }

    private void OnTriggerExit(Collider other)
    {
        SubmitResult("SetOnTriggerExit", other);
    }

    private void OnTriggerStay(Collider other)
    {
        SubmitResult("SetOnTriggerStay", other);
    }

    /// <summary>
    /// Clears the trigger subscribers once no other trigger listener is left.
    /// </summary>
    private void OnDestroy()
    {
        if (--listeners == 0)
            TriggerEventSystem.Dispose();
    }
}
