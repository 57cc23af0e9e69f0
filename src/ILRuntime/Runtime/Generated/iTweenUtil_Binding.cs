/*
 * Registers native shortcuts with the interpreter for the static tween helpers on iTweenUtil and
 * for its parameterless constructor. Register looks up each tween method by its exact parameter
 * list and binds it to the handler of the matching name. It also registers factories, so the
 * interpreter can create a default iTweenUtil or an iTweenUtil array without reflection. Ctor_0
 * serves interpreted `new iTweenUtil()` calls: it builds the object natively and writes it to the
 * stack slot at the current top.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class iTweenUtil_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly keeps the lookup to members declared on iTweenUtil itself; Static finds the
            // tween methods and Instance the constructor.
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(iTweenUtil);
            // Move, Scale and Rotate share one eight-parameter signature: two GameObjects, a
            // Vector3, two floats, a string, an EaseType and a LoopType. Each lookup is told apart
            // from the others only by the method name.
            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("MoveTo", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, MoveTo_0);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("MoveFrom", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, MoveFrom_1);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("ScaleTo", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScaleTo_2);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("ScaleFrom", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScaleFrom_3);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("ScaleAdd", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScaleAdd_4);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("ScaleBy", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScaleBy_5);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("RotateTo", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RotateTo_6);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("RotateFrom", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RotateFrom_7);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("RotateAdd", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RotateAdd_8);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("RotateBy", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RotateBy_9);

            // Fade and Value variants take a float in third position where the others take a
            // Vector3. A Vector3 list would not match these overloads.
            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(System.Single), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("FadeTo", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, FadeTo_10);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(System.Single), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("FadeFrom", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, FadeFrom_11);

            args = new Type[]{typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(System.Single), typeof(System.Single), typeof(System.Single), typeof(System.String), typeof(iTween.EaseType), typeof(iTween.LoopType)};
            method = type.GetMethod("ValueTo", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ValueTo_12);

            // The default-instance factory lets the interpreter make an iTweenUtil without a
            // constructor call through reflection.
            app.RegisterCLRCreateDefaultInstance(type, () => new iTweenUtil());
            // The array factory receives the requested length; for s = 4 it returns an
            // iTweenUtil[4] with every element null.
            app.RegisterCLRCreateArrayInstance(type, s => new iTweenUtil[s]);

            // An empty type list selects only the parameterless constructor; a constructor with
            // parameters would not match.
            args = new Type[]{};
            // GetConstructor finds the constructor here because the flags include Instance.
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);

        }

        /// <summary>
        /// Stands in for the constructor when interpreted code creates an iTweenUtil. The object is
        /// built natively, so no interpreted constructor body runs.
        /// </summary>
        static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The constructor takes no arguments, so no slots are consumed and the result is
            // written at the current top, esp itself.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            iTweenUtil instance_of_this_method = new iTweenUtil();

            // PushObject stores the instance in __mStack and records a reference to it in the
            // __ret slot. The pointer it returns becomes the interpreter's new stack top.
            return ILIntepreter.PushObject(__ret, __mStack, instance_of_this_method, false);
        }


    }
}
