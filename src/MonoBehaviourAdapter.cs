/*
 * Lets a class running inside the ILRuntime interpreter act as a Unity MonoBehaviour. The outer
 * adaptor tells ILRuntime that interpreted subclasses of MonoBehaviour are backed by the nested
 * Adaptor component, and CreateCLRInstance builds one around an interpreted instance. Unity sends
 * its messages and by-name calls to the Adaptor, and each handler forwards to the interpreted
 * method with the same name and parameter count. Each handler resolves its target once, caches it
 * in a paired method field and flag, and afterwards calls it only if it was found. Only
 * ParamsLoaded and Awake tolerate a missing instance, so the instance and domain must be set
 * before any other handler runs.
 */
using UnityEngine;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

/// <summary>
/// Registers with ILRuntime as the cross-binding adaptor for MonoBehaviour, pairing the CLR base
/// type with the nested component type that stands in for interpreted objects.
/// </summary>
public class MonoBehaviourAdapter : CrossBindingAdaptor
{
    /// <summary>
    /// The CLR type that interpreted classes inherit from; ILRuntime uses it to match those classes
    /// to this adaptor.
    /// </summary>
    public override System.Type BaseCLRType {
        get {
            return typeof(MonoBehaviour);
        }
    }
    /// <summary>
    /// The real CLR type created in place of an interpreted MonoBehaviour subclass; it must be the
    /// nested Adaptor so that Unity sees an actual component.
    /// </summary>
    public override System.Type AdaptorType {
        get {
            return typeof(Adaptor);
        }
    }

    /// <summary>
    /// Wraps the interpreted object in a new Adaptor holding both the domain and the instance, so
    /// every handler can call Invoke right away.
    /// </summary>
    public override object CreateCLRInstance(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILRuntime.Runtime.Intepreter.ILTypeInstance instance)
    {
        return new Adaptor(appdomain, instance);
    }

    /// <summary>
    /// The component Unity actually holds. Its fields are per component, so two components backed
    /// by the same interpreted type each resolve their methods separately.
    /// </summary>
    public class Adaptor : MonoBehaviour, ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType
    {
        /// <summary>
        /// The interpreted object that every handler forwards to. Only ParamsLoaded and Awake check
        /// it for null; every other handler reads instance.Type directly.
        /// </summary>
        ILTypeInstance instance;
        /// <summary>
        /// Runs the interpreted methods. It must come from the same domain that loaded the
        /// instance's type.
        /// </summary>
        ILRuntime.Runtime.Enviorment.AppDomain appdomain;

        /// <summary>
        /// Unity builds components itself and cannot pass arguments. A component made this way has
        /// no instance or domain until the two properties below are assigned.
        /// </summary>
        public Adaptor()
        {
        }

        /// <summary>
        /// Used by CreateCLRInstance. With it, the component is ready to forward calls as soon as
        /// it exists.
        /// </summary>
        public Adaptor(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
        {
            this.appdomain = appdomain;
            this.instance = instance;
        }

        /// <summary>
        /// Lets the interpreted object be attached after Unity has created the component. Replacing
        /// it later leaves in place any methods already cached from the previous object's type.
        /// </summary>
        public ILTypeInstance ILInstance
        {
            get { return instance; }
            set { instance = value; }
        }

        /// <summary>
        /// Lets the domain be set after creation, to go with ILInstance.
        /// </summary>
        public ILRuntime.Runtime.Enviorment.AppDomain AppDomain
        {
            get { return appdomain; }
            set { appdomain = value; }
        }
        
        /// <summary>
        /// Cache for the two-argument ParamsLoaded lookup. The flag records that the lookup was
        /// done, so a null result is not searched for again.
        /// </summary>
        IMethod mLoadMethod;
        bool mLoadMethodGot;
        /// <summary>
        /// Hands the two parameter dictionaries, one of strings and one of Unity objects, to the
        /// interpreted ParamsLoaded. It then runs the interpreted Awake. With no instance attached,
        /// nothing happens and the flag stays unset.
        /// </summary>
        public void ParamsLoaded(System.Collections.Generic.Dictionary<string, string> dicValueParm,
                                System.Collections.Generic.Dictionary<string, UnityEngine.Object> dicObjectParm)
        {
            if(instance != null)
            {
                if (!mLoadMethodGot)
                {
                    // Unlike every other lookup here, which searches instance.Type, this one
                    // searches the base type of the interpreted type and matches by name and a
                    // parameter count of two.
                    mLoadMethod = instance.Type.BaseType.GetMethod("ParamsLoaded", 2);
                    mLoadMethodGot = true;
                }
                // If no such method was found, the dictionaries are dropped, but Awake below still
                // runs.
                if(mLoadMethod != null)
                    appdomain.Invoke(mLoadMethod, instance, dicValueParm, dicObjectParm);

                //以下是脚本加载后autorun方式需要统一TestNGUIConfig脚本的执行时序才加的
                //因为是手工主动调用脚本加载完毕后的方法 所以可能执行时序会与其他利用Start方法执行脚本的脚本时序有冲突
                Awake();
            }
        }

        /// <summary>
        /// Same cache pattern as every handler: the method field holds the lookup result, which may
        /// be null, and the flag makes sure the lookup runs once per component.
        /// </summary>
        IMethod mAnimationEvent1Method;
        bool mAnimationEvent1Got;
        /// <summary>
        /// A fixed public name, so Unity's by-name dispatch, such as an animation event, has
        /// something to find on this component. The call is passed on to the interpreted
        /// AnimationEvent1, which takes no parameters.
        /// </summary>
        public void AnimationEvent1()
        {
            if (!mAnimationEvent1Got)
            {
                // The match is by name and parameter count only. An interpreted AnimationEvent1
                // with any other number of parameters gives null, and later calls do nothing.
                mAnimationEvent1Method = instance.Type.GetMethod("AnimationEvent1", 0);
                mAnimationEvent1Got = true;
            }
            if (mAnimationEvent1Method != null)
                appdomain.Invoke(mAnimationEvent1Method, instance);
        }

        IMethod mAnimationEvent2Method;
        bool mAnimationEvent2Got;
        public void AnimationEvent2()
        {
            if (!mAnimationEvent2Got)
            {
                // Looks up a parameterless AnimationEvent2 in the interpreted type, once per
                // component.
                mAnimationEvent2Method = instance.Type.GetMethod("AnimationEvent2", 0);
                mAnimationEvent2Got = true;
            }
            if (mAnimationEvent2Method != null)
                appdomain.Invoke(mAnimationEvent2Method, instance);
        }

        IMethod mAnimationEvent3Method;
        bool mAnimationEvent3Got;
        public void AnimationEvent3()
        {
            if (!mAnimationEvent3Got)
            {
                // Looks up a parameterless AnimationEvent3, the last of the three parameterless
                // event hooks.
                mAnimationEvent3Method = instance.Type.GetMethod("AnimationEvent3", 0);
                mAnimationEvent3Got = true;
            }
            if (mAnimationEvent3Method != null)
                appdomain.Invoke(mAnimationEvent3Method, instance);
        }

        IMethod mAnimationEvent4Method;
        bool mAnimationEvent4Got;
        /// <summary>
        /// The string form of the event hook. The param value is passed unchanged to an interpreted
        /// AnimationEvent4 that takes one parameter.
        /// </summary>
        public void AnimationEvent4(string param)
        {
            if (!mAnimationEvent4Got)
            {
                mAnimationEvent4Method = instance.Type.GetMethod("AnimationEvent4", 1);
                mAnimationEvent4Got = true;
            }
            if (mAnimationEvent4Method != null)
                appdomain.Invoke(mAnimationEvent4Method, instance, param);
        }

        IMethod mAnimationEvent5Method;
        bool mAnimationEvent5Got;
        public void AnimationEvent5(string param)
        {
            if (!mAnimationEvent5Got)
            {
                // Any one-parameter AnimationEvent5 matches, whatever that parameter's type is.
                // Invoke then receives the string as it stands.
                mAnimationEvent5Method = instance.Type.GetMethod("AnimationEvent5", 1);
                mAnimationEvent5Got = true;
            }
            if (mAnimationEvent5Method != null)
                appdomain.Invoke(mAnimationEvent5Method, instance, param);
        }

        IMethod mAnimationEvent6Method;
        bool mAnimationEvent6Got;
        public void AnimationEvent6(string param)
        {
            if (!mAnimationEvent6Got)
            {
                // Same one-parameter lookup for AnimationEvent6.
                mAnimationEvent6Method = instance.Type.GetMethod("AnimationEvent6", 1);
                mAnimationEvent6Got = true;
            }
            if (mAnimationEvent6Method != null)
                appdomain.Invoke(mAnimationEvent6Method, instance, param);
        }

        IMethod mInvokeMethod1Method;
        bool mInvokeMethod1Got;
        /// <summary>
        /// A parameterless public entry point with a fixed name, such as Unity's Invoke can call by
        /// name. It forwards to the interpreted InvokeMethod1.
        /// </summary>
        public void InvokeMethod1()
        {
            if (!mInvokeMethod1Got)
            {
                mInvokeMethod1Method = instance.Type.GetMethod("InvokeMethod1", 0);
                mInvokeMethod1Got = true;
            }
            if (mInvokeMethod1Method != null)
                appdomain.Invoke(mInvokeMethod1Method, instance);
        }

        IMethod mInvokeMethod2Method;
        bool mInvokeMethod2Got;
        public void InvokeMethod2()
        {
            if (!mInvokeMethod2Got)
            {
                // Looks up a parameterless InvokeMethod2, cached after the first call.
                mInvokeMethod2Method = instance.Type.GetMethod("InvokeMethod2", 0);
                mInvokeMethod2Got = true;
            }
            if (mInvokeMethod2Method != null)
                appdomain.Invoke(mInvokeMethod2Method, instance);
        }

        IMethod mInvokeMethod3Method;
        bool mInvokeMethod3Got;
        public void InvokeMethod3()
        {
            if (!mInvokeMethod3Got)
            {
                // Looks up a parameterless InvokeMethod3, cached after the first call.
                mInvokeMethod3Method = instance.Type.GetMethod("InvokeMethod3", 0);
                mInvokeMethod3Got = true;
            }
            if (mInvokeMethod3Method != null)
                appdomain.Invoke(mInvokeMethod3Method, instance);
        }

        

        #region iTween回调

        IMethod miTweenOncompleteMethod;
        bool miTweenOncompleteGot;
        /// <summary>
        /// Completion callback taking a string. It forwards to a one-parameter iTweenOncomplete on
        /// the interpreted type.
        /// </summary>
        public void iTweenOncomplete(string param)
        {
            if (!miTweenOncompleteGot)
            {
                miTweenOncompleteMethod = instance.Type.GetMethod("iTweenOncomplete", 1);
                miTweenOncompleteGot = true;
            }
            if (miTweenOncompleteMethod != null)
                appdomain.Invoke(miTweenOncompleteMethod, instance, param);
        }

        IMethod miTweenOnUpdateMethod;
        bool miTweenOnUpdateGot;
        /// <summary>
        /// Update callback. It takes object, so any value handed to it is passed through unchanged
        /// to the interpreted iTweenOnUpdate.
        /// </summary>
        public void iTweenOnUpdate(object param)
        {
            if (!miTweenOnUpdateGot)
            {
                miTweenOnUpdateMethod = instance.Type.GetMethod("iTweenOnUpdate", 1);
                miTweenOnUpdateGot = true;
            }
            if (miTweenOnUpdateMethod != null)
                appdomain.Invoke(miTweenOnUpdateMethod, instance, param);
        }

        #endregion

        #region Unity相关代码

        /// <summary>
        /// Unlike the other handlers, the flag here is set only when an instance exists. An Awake
        /// that runs before the instance is attached therefore leaves the lookup for a later call.
        /// </summary>
        IMethod mAwakeMethod;
        bool mAwakeMethodGot;
        /// <summary>
        /// Public so ParamsLoaded can call it. Unity also calls it when the component wakes, which
        /// for a component created with the parameterless constructor happens before ILInstance is
        /// set.
        /// </summary>
        public void Awake()
        {
            // With no instance yet, for example when Unity wakes a component that was just added,
            // the call does nothing and the lookup state stays unchanged.
            if (instance != null)
            {
                if (!mAwakeMethodGot)
                {
                    mAwakeMethod = instance.Type.GetMethod("Awake", 0);
                    mAwakeMethodGot = true;
                }
                if (mAwakeMethod != null)
                    appdomain.Invoke(mAwakeMethod, instance);
            }
        }

        IMethod mStartMethod;
        bool mStartMethodGot;
        /// <summary>
        /// No null check here. The instance must be attached before Unity's Start runs, or reading
        /// instance.Type throws.
        /// </summary>
        void Start()
        {
            if (!mStartMethodGot)
            {
                mStartMethod = instance.Type.GetMethod("Start", 0);
                mStartMethodGot = true;
            }
            if (mStartMethod != null)
                appdomain.Invoke(mStartMethod, instance);
        }

        IMethod mUpdateMethod;
        bool mUpdateMethodGot;
        /// <summary>
        /// Unity calls this every frame because it is declared here. After the first frame, each
        /// call costs only a flag test, plus an Invoke if the interpreted type has Update.
        /// </summary>
        void Update()
        {
            if (!mUpdateMethodGot)
            {
                mUpdateMethod = instance.Type.GetMethod("Update", 0);
                mUpdateMethodGot = true;
            }
            if (mUpdateMethod != null)
                appdomain.Invoke(mUpdateMethod, instance);
        }

        IMethod mLateUpdateMethod;
        bool mLateUpdateMethodGot;
        void LateUpdate()
        {
            if (!mLateUpdateMethodGot)
            {
                // Looks up a parameterless LateUpdate on the interpreted type.
                mLateUpdateMethod = instance.Type.GetMethod("LateUpdate", 0);
                mLateUpdateMethodGot = true;
            }
            if (mLateUpdateMethod != null)
                appdomain.Invoke(mLateUpdateMethod, instance);
        }

        IMethod mFixedUpdateMethod;
        bool mFixedUpdateMethodGot;
        /// <summary>
        /// Runs on the physics step. It is cached like the other handlers, so an interpreted type
        /// without FixedUpdate costs one lookup in total.
        /// </summary>
        void FixedUpdate()
        {
            if (!mFixedUpdateMethodGot)
            {
                mFixedUpdateMethod = instance.Type.GetMethod("FixedUpdate", 0);
                mFixedUpdateMethodGot = true;
            }
            if (mFixedUpdateMethod != null)
                appdomain.Invoke(mFixedUpdateMethod, instance);
        }

        IMethod mTriggerEnterMethod;
        bool mTriggerEnterMethodGot;
        /// <summary>
        /// Forwards the Collider to a one-parameter OnTriggerEnter. The 2D and exit variants below
        /// follow the same pattern with their own argument types.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (!mTriggerEnterMethodGot)
            {
                mTriggerEnterMethod = instance.Type.GetMethod("OnTriggerEnter", 1);
                mTriggerEnterMethodGot = true;
            }
            if (mTriggerEnterMethod != null)
                appdomain.Invoke(mTriggerEnterMethod, instance, other);
        }

        IMethod mTriggerEnter2DMethod;
        bool mTriggerEnter2DMethodGot;
        void OnTriggerEnter2D(Collider2D other)
        {
            if (!mTriggerEnter2DMethodGot)
            {
                mTriggerEnter2DMethod = instance.Type.GetMethod("OnTriggerEnter2D", 1);
                mTriggerEnter2DMethodGot = true;
            }
            if (mTriggerEnter2DMethod != null)
                appdomain.Invoke(mTriggerEnter2DMethod, instance, other);
        }

        IMethod mTriggerExitMethod;
        bool mTriggerExitGot;
        void OnTriggerExit(Collider other)
        {
            if (!mTriggerExitGot)
            {
                mTriggerExitMethod = instance.Type.GetMethod("OnTriggerExit", 1);
                mTriggerExitGot = true;
            }
            if (mTriggerExitMethod != null)
                appdomain.Invoke(mTriggerExitMethod, instance, other);
        }

        IMethod mAnimatorIKMethod;
        bool mAnimatorIKGot;
        /// <summary>
        /// The layer index passes through to a one-parameter interpreted OnAnimatorIK.
        /// </summary>
        void OnAnimatorIK(int layerIndex)
        {
            if (!mAnimatorIKGot)
            {
                mAnimatorIKMethod = instance.Type.GetMethod("OnAnimatorIK", 1);
                mAnimatorIKGot = true;
            }
            if (mAnimatorIKMethod != null)
                appdomain.Invoke(mAnimatorIKMethod, instance, layerIndex);
        }

        IMethod mAnimatorMoveMethod;
        bool mAnimatorMoveGot;
        void OnAnimatorMove()
        {
            if (!mAnimatorMoveGot)
            {
                // Looks up a parameterless OnAnimatorMove. Declaring this message on the component
                // may change how Unity applies root motion, even when nothing is forwarded.
                mAnimatorMoveMethod = instance.Type.GetMethod("OnAnimatorMove", 0);
                mAnimatorMoveGot = true;
            }
            if (mAnimatorMoveMethod != null)
                appdomain.Invoke(mAnimatorMoveMethod, instance);
        }

        IMethod mApplicationFocusMethod;
        bool mApplicationFocusGot;
        /// <summary>
        /// The focus flag is passed through as the single argument. OnApplicationPause below does
        /// the same with the pause flag.
        /// </summary>
        void OnApplicationFocus(bool hasFocus)
        {
            if (!mApplicationFocusGot)
            {
                mApplicationFocusMethod = instance.Type.GetMethod("OnApplicationFocus", 1);
                mApplicationFocusGot = true;
            }
            if (mApplicationFocusMethod != null)
                appdomain.Invoke(mApplicationFocusMethod, instance, hasFocus);
        }

        IMethod mApplicationPauseMethod;
        bool mApplicationPauseGot;
        void OnApplicationPause(bool pauseStatus)
        {
            if (!mApplicationPauseGot)
            {
                mApplicationPauseMethod = instance.Type.GetMethod("OnApplicationPause", 1);
                mApplicationPauseGot = true;
            }
            if (mApplicationPauseMethod != null)
                appdomain.Invoke(mApplicationPauseMethod, instance, pauseStatus);
        }

        IMethod mApplicationQuitMethod;
        bool mApplicationQuitGot;
        /// <summary>
        /// Parameterless forward of the quit message.
        /// </summary>
        void OnApplicationQuit()
        {
            if (!mApplicationQuitGot)
            {
                mApplicationQuitMethod = instance.Type.GetMethod("OnApplicationQuit", 0);
                mApplicationQuitGot = true;
            }
            if (mApplicationQuitMethod != null)
                appdomain.Invoke(mApplicationQuitMethod, instance);
        }

        IMethod mBecameInvisibleMethod;
        bool mBecameInvisibleGot;
        void OnBecameInvisible()
        {
            if (!mBecameInvisibleGot)
            {
                mBecameInvisibleMethod = instance.Type.GetMethod("OnBecameInvisible", 0);
                mBecameInvisibleGot = true;
            }
            if (mBecameInvisibleMethod != null)
                appdomain.Invoke(mBecameInvisibleMethod, instance);
        }

        IMethod mBecameVisibleMethod;
        bool mBecameVisibleGot;
        void OnBecameVisible()
        {
            if (!mBecameVisibleGot)
            {
                mBecameVisibleMethod = instance.Type.GetMethod("OnBecameVisible", 0);
                mBecameVisibleGot = true;
            }
            if (mBecameVisibleMethod != null)
                appdomain.Invoke(mBecameVisibleMethod, instance);
        }

        IMethod mCollisionEnterMethod;
        bool mCollisionEnterGot;
        /// <summary>
        /// Each collision handler forwards Unity's collision data, 3D or 2D, to the same-named
        /// one-parameter method.
        /// </summary>
        void OnCollisionEnter(Collision collision)
        {
            if (!mCollisionEnterGot)
            {
                mCollisionEnterMethod = instance.Type.GetMethod("OnCollisionEnter", 1);
                mCollisionEnterGot = true;
            }
            if (mCollisionEnterMethod != null)
                appdomain.Invoke(mCollisionEnterMethod, instance, collision);
        }

        IMethod mCollisionEnter2DMethod;
        bool mCollisionEnter2DGot;
        void OnCollisionEnter2D(Collision2D coll)
        {
            if (!mCollisionEnter2DGot)
            {
                mCollisionEnter2DMethod = instance.Type.GetMethod("OnCollisionEnter2D", 1);
                mCollisionEnter2DGot = true;
            }
            if (mCollisionEnter2DMethod != null)
                appdomain.Invoke(mCollisionEnter2DMethod, instance, coll);
        }

        IMethod mCollisionExit2DMethod;
        bool mCollisionExit2DGot;
        void OnCollisionExit2D(Collision2D coll)
        {
            if (!mCollisionExit2DGot)
            {
                mCollisionExit2DMethod = instance.Type.GetMethod("OnCollisionExit2D", 1);
                mCollisionExit2DGot = true;
            }
            if (mCollisionExit2DMethod != null)
                appdomain.Invoke(mCollisionExit2DMethod, instance, coll);
        }

        IMethod mCollisionStayMethod;
        bool mCollisionStayGot;
        void OnCollisionStay(Collision collisionInfo)
        {
            if (!mCollisionStayGot)
            {
                mCollisionStayMethod = instance.Type.GetMethod("OnCollisionStay", 1);
                mCollisionStayGot = true;
            }
            if (mCollisionStayMethod != null)
                appdomain.Invoke(mCollisionStayMethod, instance, collisionInfo);
        }

        IMethod mCollisionStay2DMethod;
        bool mCollisionStay2DGot;
        void OnCollisionStay2D(Collision2D coll)
        {
            if (!mCollisionStay2DGot)
            {
                mCollisionStay2DMethod = instance.Type.GetMethod("OnCollisionStay2D", 1);
                mCollisionStay2DGot = true;
            }
            if (mCollisionStay2DMethod != null)
                appdomain.Invoke(mCollisionStay2DMethod, instance, coll);
        }

        /// <summary>
        /// Parameterless forward, looked up by name like the rest.
        /// </summary>
        IMethod mConnectedToServerMethod;
        bool mConnectedToServerGot;
        void OnConnectedToServer()
        {
            if (!mConnectedToServerGot)
            {
                mConnectedToServerMethod = instance.Type.GetMethod("OnConnectedToServer", 0);
                mConnectedToServerGot = true;
            }
            if (mConnectedToServerMethod != null)
                appdomain.Invoke(mConnectedToServerMethod, instance);
        }

        IMethod mControllerColliderHitMethod;
        bool mControllerColliderHitGot;
        /// <summary>
        /// Passes the ControllerColliderHit through to a one-parameter interpreted
        /// OnControllerColliderHit.
        /// </summary>
        void OnControllerColliderHit(ControllerColliderHit hit)
        {
            if (!mControllerColliderHitGot)
            {
                mControllerColliderHitMethod = instance.Type.GetMethod("OnControllerColliderHit", 1);
                mControllerColliderHitGot = true;
            }
            if (mControllerColliderHitMethod != null)
                appdomain.Invoke(mControllerColliderHitMethod, instance, hit);
        }

        IMethod mOnDestroyMethod;
        bool mOnDestroyGot;
        /// <summary>
        /// The interpreted OnDestroy runs only if the instance was set. A component that never got
        /// one fails here when it is destroyed.
        /// </summary>
        void OnDestroy()
        {
            if (!mOnDestroyGot)
            {
                mOnDestroyMethod = instance.Type.GetMethod("OnDestroy", 0);
                mOnDestroyGot = true;
            }
            if (mOnDestroyMethod != null)
                appdomain.Invoke(mOnDestroyMethod, instance);
        }

        IMethod mDisableMethod;
        bool mDisableGot;
        /// <summary>
        /// Forwards the disable message with no arguments.
        /// </summary>
        void OnDisable()
        {
            if (!mDisableGot)
            {
                mDisableMethod = instance.Type.GetMethod("OnDisable", 0);
                mDisableGot = true;
            }
            if (mDisableMethod != null)
                appdomain.Invoke(mDisableMethod, instance);
        }

        IMethod mDrawGizmosMethod;
        bool mDrawGizmosGot;
        /// <summary>
        /// Unity may call this in the editor as well, so the instance must already be attached
        /// whenever gizmos are drawn.
        /// </summary>
        void OnDrawGizmos()
        {
            if (!mDrawGizmosGot)
            {
                mDrawGizmosMethod = instance.Type.GetMethod("OnDrawGizmos", 0);
                mDrawGizmosGot = true;
            }
            if (mDrawGizmosMethod != null)
                appdomain.Invoke(mDrawGizmosMethod, instance);
        }

        IMethod mDrawGizmosSelectedMethod;
        bool mDrawGizmosSelectedGot;
        void OnDrawGizmosSelected()
        {
            if (!mDrawGizmosSelectedGot)
            {
                mDrawGizmosSelectedMethod = instance.Type.GetMethod("OnDrawGizmosSelected", 0);
                mDrawGizmosSelectedGot = true;
            }
            if (mDrawGizmosSelectedMethod != null)
                appdomain.Invoke(mDrawGizmosSelectedMethod, instance);
        }

        IMethod mGUIMethod;
        bool mGUIGot;
        /// <summary>
        /// Can run several times per frame. Only the first call pays for the lookup.
        /// </summary>
        void OnGUI()
        {
            if (!mGUIGot)
            {
                mGUIMethod = instance.Type.GetMethod("OnGUI", 0);
                mGUIGot = true;
            }
            if (mGUIMethod != null)
                appdomain.Invoke(mGUIMethod, instance);
        }

        IMethod mJointBreakMethod;
        bool mJointBreakGot;
        /// <summary>
        /// The break force is passed on as the only argument. OnJointBreak2D below passes the
        /// broken Joint2D instead.
        /// </summary>
        void OnJointBreak(float breakForce)
        {
            if (!mJointBreakGot)
            {
                mJointBreakMethod = instance.Type.GetMethod("OnJointBreak", 1);
                mJointBreakGot = true;
            }
            if (mJointBreakMethod != null)
                appdomain.Invoke(mJointBreakMethod, instance, breakForce);
        }

        IMethod mJointBreak2DMethod;
        bool mJointBreak2DGot;
        void OnJointBreak2D(Joint2D brokenJoint)
        {
            if (!mJointBreak2DGot)
            {
                mJointBreak2DMethod = instance.Type.GetMethod("OnJointBreak2D", 1);
                mJointBreak2DGot = true;
            }
            if (mJointBreak2DMethod != null)
                appdomain.Invoke(mJointBreak2DMethod, instance, brokenJoint);
        }

        IMethod mMouseDownMethod;
        bool mMouseDownGot;
        /// <summary>
        /// The mouse handlers all follow the parameterless pattern, each with its own cache pair.
        /// </summary>
        void OnMouseDown()
        {
            if (!mMouseDownGot)
            {
                mMouseDownMethod = instance.Type.GetMethod("OnMouseDown", 0);
                mMouseDownGot = true;
            }
            if (mMouseDownMethod != null)
                appdomain.Invoke(mMouseDownMethod, instance);
        }

        IMethod mMouseDragMethod;
        bool mMouseDragGot;
        void OnMouseDrag()
        {
            if (!mMouseDragGot)
            {
                mMouseDragMethod = instance.Type.GetMethod("OnMouseDrag", 0);
                mMouseDragGot = true;
            }
            if (mMouseDragMethod != null)
                appdomain.Invoke(mMouseDragMethod, instance);
        }

        IMethod mMouseEnterMethod;
        bool mMouseEnterGot;
        void OnMouseEnter()
        {
            if (!mMouseEnterGot)
            {
                mMouseEnterMethod = instance.Type.GetMethod("OnMouseEnter", 0);
                mMouseEnterGot = true;
            }
            if (mMouseEnterMethod != null)
                appdomain.Invoke(mMouseEnterMethod, instance);
        }

        IMethod mMouseExitMethod;
        bool mMouseExitGot;
        void OnMouseExit()
        {
            if (!mMouseExitGot)
            {
                mMouseExitMethod = instance.Type.GetMethod("OnMouseExit", 0);
                mMouseExitGot = true;
            }
            if (mMouseExitMethod != null)
                appdomain.Invoke(mMouseExitMethod, instance);
        }

        IMethod mMouseOverMethod;
        bool mMouseOverGot;
        void OnMouseOver()
        {
            if (!mMouseOverGot)
            {
                mMouseOverMethod = instance.Type.GetMethod("OnMouseOver", 0);
                mMouseOverGot = true;
            }
            if (mMouseOverMethod != null)
                appdomain.Invoke(mMouseOverMethod, instance);
        }

        IMethod mOnMouseUpMethod;
        bool mOnMouseUpGot;
        void OnMouseUp()
        {
            if (!mOnMouseUpGot)
            {
                mOnMouseUpMethod = instance.Type.GetMethod("OnMouseUp", 0);
                mOnMouseUpGot = true;
            }
            if (mOnMouseUpMethod != null)
                appdomain.Invoke(mOnMouseUpMethod, instance);
        }

        IMethod mOnMouseUpAsButtonMethod;
        bool mOnMouseUpAsButtonGot;
        /// <summary>
        /// Same pattern as OnMouseUp, with its own cache, so the two messages can resolve to
        /// different results.
        /// </summary>
        void OnMouseUpAsButton()
        {

            if (!mOnMouseUpAsButtonGot)
            {
                mOnMouseUpAsButtonMethod = instance.Type.GetMethod("OnMouseUpAsButton", 0);
                mOnMouseUpAsButtonGot = true;
            }
            if (mOnMouseUpAsButtonMethod != null)
                appdomain.Invoke(mOnMouseUpAsButtonMethod, instance);
        }

        IMethod mOnParticleCollisionMethod;
        bool mOnParticleCollisionGot;
        /// <summary>
        /// The GameObject that was hit is handed to a one-parameter OnParticleCollision.
        /// </summary>
        void OnParticleCollision(GameObject other)
        {
            if (!mOnParticleCollisionGot)
            {
                mOnParticleCollisionMethod = instance.Type.GetMethod("OnParticleCollision", 1);
                mOnParticleCollisionGot = true;
            }
            if (mOnParticleCollisionMethod != null)
                appdomain.Invoke(mOnParticleCollisionMethod, instance, other);
        }

        IMethod mOnParticleTriggerMethod;
        bool mOnParticleTriggerGot;
        /// <summary>
        /// Parameterless forward of the particle trigger message.
        /// </summary>
        void OnParticleTrigger()
        {
            if (!mOnParticleTriggerGot)
            {
                mOnParticleTriggerMethod = instance.Type.GetMethod("OnParticleTrigger", 0);
                mOnParticleTriggerGot = true;
            }
            if (mOnParticleTriggerMethod != null)
                appdomain.Invoke(mOnParticleTriggerMethod, instance);
        }

        IMethod mOnPostRenderMethod;
        bool mOnPostRenderGot;
        /// <summary>
        /// The render callbacks that follow forward with no arguments. Whether Unity sends each one
        /// depends on the component it sits beside.
        /// </summary>
        void OnPostRender()
        {
            if (!mOnPostRenderGot)
            {
                mOnPostRenderMethod = instance.Type.GetMethod("OnPostRender", 0);
                mOnPostRenderGot = true;
            }
            if (mOnPostRenderMethod != null)
                appdomain.Invoke(mOnPostRenderMethod, instance);
        }

        IMethod mOnPreCullMethod;
        bool mOnPreCullGot;
        void OnPreCull()
        {
            if (!mOnPreCullGot)
            {
                mOnPreCullMethod = instance.Type.GetMethod("OnPreCull", 0);
                mOnPreCullGot = true;
            }
            if (mOnPreCullMethod != null)
                appdomain.Invoke(mOnPreCullMethod, instance);
        }

        IMethod mOnPreRenderMethod;
        bool mOnPreRenderGot;
        void OnPreRender()
        {
            if (!mOnPreRenderGot)
            {
                mOnPreRenderMethod = instance.Type.GetMethod("OnPreRender", 0);
                mOnPreRenderGot = true;
            }
            if (mOnPreRenderMethod != null)
                appdomain.Invoke(mOnPreRenderMethod, instance);
        }

        IMethod mOnRenderObjectMethod;
        bool mOnRenderObjectGot;
        void OnRenderObject()
        {
            if (!mOnRenderObjectGot)
            {
                mOnRenderObjectMethod = instance.Type.GetMethod("OnRenderObject", 0);
                mOnRenderObjectGot = true;
            }
            if (mOnRenderObjectMethod != null)
                appdomain.Invoke(mOnRenderObjectMethod, instance);
        }

        IMethod mOnServerInitializedMethod;
        bool mOnServerInitializedGot;
        /// <summary>
        /// Parameterless forward, cached like the others.
        /// </summary>
        void OnServerInitialized()
        {
            if (!mOnServerInitializedGot)
            {
                mOnServerInitializedMethod = instance.Type.GetMethod("OnServerInitialized", 0);
                mOnServerInitializedGot = true;
            }
            if (mOnServerInitializedMethod != null)
                appdomain.Invoke(mOnServerInitializedMethod, instance);
        }

        IMethod mOnTransformChildrenChangedMethod;
        bool mOnTransformChildrenChangedGot;
        /// <summary>
        /// The transform hierarchy messages are forwarded with no arguments.
        /// </summary>
        void OnTransformChildrenChanged()
        {
            if (!mOnTransformChildrenChangedGot)
            {
                mOnTransformChildrenChangedMethod = instance.Type.GetMethod("OnTransformChildrenChanged", 0);
                mOnTransformChildrenChangedGot = true;
            }
            if (mOnTransformChildrenChangedMethod != null)
                appdomain.Invoke(mOnTransformChildrenChangedMethod, instance);
        }

        IMethod mOnTransformParentChangedMethod;
        bool mOnTransformParentChangedGot;
        void OnTransformParentChanged()
        {
            if (!mOnTransformParentChangedGot)
            {
                mOnTransformParentChangedMethod = instance.Type.GetMethod("OnTransformParentChanged", 0);
                mOnTransformParentChangedGot = true;
            }
            if (mOnTransformParentChangedMethod != null)
                appdomain.Invoke(mOnTransformParentChangedMethod, instance);
        }

        IMethod mOnTriggerExit2DMethod;
        bool mOnTriggerExit2DGot;
        /// <summary>
        /// Forwards the 2D exit message with the Collider2D.
        /// </summary>
        void OnTriggerExit2D(Collider2D other)
        {
            if (!mOnTriggerExit2DGot)
            {
                mOnTriggerExit2DMethod = instance.Type.GetMethod("OnTriggerExit2D", 1);
                mOnTriggerExit2DGot = true;
            }
            if (mOnTriggerExit2DMethod != null)
                appdomain.Invoke(mOnTriggerExit2DMethod, instance, other);
        }

        IMethod mOnTriggerStayMethod;
        bool mOnTriggerStayGot;
        /// <summary>
        /// Called every physics step while overlapping, so caching the lookup keeps each call
        /// cheap.
        /// </summary>
        void OnTriggerStay(Collider other)
        {
            if (!mOnTriggerStayGot)
            {
                mOnTriggerStayMethod = instance.Type.GetMethod("OnTriggerStay", 1);
                mOnTriggerStayGot = true;
            }
            if (mOnTriggerStayMethod != null)
                appdomain.Invoke(mOnTriggerStayMethod, instance, other);
        }

        IMethod mOnTriggerStay2DMethod;
        bool mOnTriggerStay2DGot;
        /// <summary>
        /// Last handler: forwards the 2D stay message with its Collider2D.
        /// </summary>
        void OnTriggerStay2D(Collider2D other)
        {
            if (!mOnTriggerStay2DGot)
            {
                mOnTriggerStay2DMethod = instance.Type.GetMethod("OnTriggerStay2D", 1);
                mOnTriggerStay2DGot = true;
            }
            if (mOnTriggerStay2DMethod != null)
                appdomain.Invoke(mOnTriggerStay2DMethod, instance, other);
        }

        #endregion

        /// <summary>
        /// Gives the component a text form drawn from the interpreted object instead of the default
        /// component name.
        /// </summary>
        public override string ToString()
        {
            // Starts from System.Object's parameterless ToString as seen by the domain.
            IMethod m = appdomain.ObjectType.GetMethod("ToString", 0);
            // Resolves that method against the interpreted type, giving the override if the script
            // declares one.
            m = instance.Type.GetVirtualMethod(m);
            // Example: a script that overrides ToString yields an ILMethod and takes this branch,
            // and so does a null result. A type that inherits only a CLR ToString goes to the else
            // branch.
            if (m == null || m is ILMethod)
            {
                // Delegates to the ILTypeInstance's own ToString.
                return instance.ToString();
            }
            else
                return instance.Type.FullName;
        }
    }
}
