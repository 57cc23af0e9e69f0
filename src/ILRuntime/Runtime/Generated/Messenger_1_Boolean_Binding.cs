/*
 * Lets interpreted scripts call the static Messenger<bool> methods as direct native calls instead
 * of going through reflection at each call. Register finds each overload by its exact parameter
 * types and binds it to the handler below with the matching signature. At call time a handler
 * reads the arguments off the interpreter stack, starting at the top slot, which holds the last
 * argument. It frees each object slot once read, then calls the real method. Every wrapped method
 * returns void, so each handler returns the slot of its first argument, which drops all arguments
 * and pushes nothing.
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
    unsafe class Messenger_1_Boolean_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // Static without Instance limits the lookup to static overloads, and DeclaredOnly
            // excludes members inherited from a base type.
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Messenger<System.Boolean>);
            args = new Type[]{typeof(System.String), typeof(System.Action<System.Boolean>)};
            // GetMethod needs the parameter types in declaration order; the same name with a
            // different parameter list would not match.
            method = type.GetMethod("AddListener", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, AddListener_0);

            args = new Type[]{typeof(System.String), typeof(System.Action<System.Boolean>)};
            method = type.GetMethod("RemoveListener", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RemoveListener_1);

            args = new Type[]{typeof(System.String), typeof(System.Boolean)};
            method = type.GetMethod("Broadcast", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Broadcast_2);

            // This second Broadcast overload differs only by the trailing MessengerMode. It needs
            // its own handler because three stack slots are read instead of two.
            args = new Type[]{typeof(System.String), typeof(System.Boolean), typeof(MessengerMode)};
            method = type.GetMethod("Broadcast", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Broadcast_3);


        }


        static StackObject* AddListener_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Two arguments sit directly below __esp, at esp-2 (eventType) and esp-1 (listener).
            // Returning esp-2 as the new top removes both.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            // Arguments are read last-first because the final argument was pushed last and sits
            // nearest the top.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // ToObject resolves the slot through the managed object stack __mStack, and
            // CheckCLRTypes adapts the value to the declared CLR type before the cast.
            System.Action<System.Boolean> @listener = (System.Action<System.Boolean>)typeof(System.Action<System.Boolean>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The slot is released as soon as its value is held in a local, before the native call
            // runs.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String eventType = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            // The call happens only after every argument slot has been read, so the stack is in
            // its post-call shape.
            Messenger<System.Boolean>.AddListener(eventType, listener);

            return __ret;
        }

        static StackObject* RemoveListener_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Action<System.Boolean> @listener = (System.Action<System.Boolean>)typeof(System.Action<System.Boolean>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String eventType = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            Messenger<System.Boolean>.RemoveListener(eventType, listener);

            return __ret;
        }

        static StackObject* Broadcast_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // A bool is stored inline in the slot's Value field. Only exactly 1 reads as true; 0
            // or any other number reads as false. The slot is not freed, unlike the object slots.
            System.Boolean arg1 = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String eventType = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            Messenger<System.Boolean>.Broadcast(eventType, arg1);

            return __ret;
        }

        static StackObject* Broadcast_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Three arguments occupy esp-3 through esp-1, so esp-3 becomes the new top after the
            // call.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The enum argument goes through the same object path as the string rather than being
            // read inline like the bool.
            MessengerMode mode = (MessengerMode)typeof(MessengerMode).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Boolean arg1 = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            System.String eventType = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            Messenger<System.Boolean>.Broadcast(eventType, arg1, mode);

            return __ret;
        }



    }
}
