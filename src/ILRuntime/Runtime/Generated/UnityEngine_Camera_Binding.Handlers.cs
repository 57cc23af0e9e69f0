/*
 * Lets interpreted scripts use UnityEngine.Camera by giving each bound property accessor, method
 * overload and the constructor a static handler with one shared signature, so the interpreter can
 * dispatch to any of them in the same way. Every handler works on the interpreter's evaluation
 * stack: it computes __ret, the lowest slot the call owns, turns the slots into CLR values,
 * invokes the real Camera member, and then reuses the slots from __ret upward for any result. A
 * void member returns __ret itself, so the stack shrinks by the number of slots consumed. A member
 * with a result fills __ret and returns the slot above it. Object-typed slots hold indexes into
 * __mStack, the shared managed list, and three getter and setter pairs at the end read and write
 * the static Camera callback fields without touching the stack at all.
 */
using System;
using System.Collections.Generic;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// The handlers that UnityEngine_Camera_Binding.Register binds. An instance member finds its
    /// receiver below its arguments (esp minus the argument count plus one) and a static one has
    /// none; arguments are read from the top down and each object slot is freed once read. Ints and
    /// bools travel inline in Value, floats in the bits of Value, and everything else (enums,
    /// vectors, matrices, rects, objects, arrays) as an object on the managed stack.
    /// </summary>
    unsafe partial class UnityEngine_Camera_Binding
    {
        /// <summary>
        /// Getter for nearClipPlane: the receiver is the only slot consumed and one float slot is
        /// produced, so the stack height ends where it started.
        /// </summary>
        static StackObject* get_nearClipPlane_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result is written into the receiver's own slot, so the receiver has to be read
            // and freed before anything is stored at __ret.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // ToObject fetches the object the slot refers to, CheckCLRTypes adapts it to the CLR
            // Camera type, and the cast yields the receiver; a null receiver passes the cast and
            // only fails when the property is read.
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Releasing the receiver here clears the slot so that the float result can be stored
            // in it.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.nearClipPlane;

            // The type tag is set first so the slot is read back as a float; 0.3f, for instance,
            // is kept as its exact IEEE 754 bit pattern in the int-sized Value and is not
            // converted to the integer 0.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // For a call made with esp at slot 20, the receiver and the result both occupy slot
            // 19, and slot 20 is the top again.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for nearClipPlane: the float value is on top and the camera directly under it;
        /// two slots are consumed and none are produced.
        /// </summary>
        static StackObject* set_nearClipPlane_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // esp - 2 is the receiver's slot, the lowest one this call owns; because the member is
            // void, this pointer is returned unchanged and both slots are dropped.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The float is recovered from Value's raw bits; the slot is inline, so no Free call
            // follows it.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            // The receiver is read after the value because slots are walked from the top down, the
            // reverse of the order in which the arguments were pushed.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The assignment comes only after every slot has been converted, so a failed cast
            // above leaves the camera unchanged.
            instance_of_this_method.nearClipPlane = @value;

            // With esp at slot 20, the value was in slot 19 and the camera in slot 18, and slot 18
            // is returned as the new top.
            return __ret;
        }

        /// <summary>
        /// Reads farClipPlane in the same way as the near-plane getter and reuses the receiver's
        /// slot for the float.
        /// </summary>
        static StackObject* get_farClipPlane_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // In every one-slot instance getter, __ret and the receiver pointer are the same slot
            // at esp - 1.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Released before the slot is rewritten, just as in every other instance getter.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.farClipPlane;

            // The tag has to change from the object type the receiver had to Float, because the
            // Value of an Object-typed slot is used as an index into __mStack.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // The new top is one slot past the result.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for farClipPlane: the value is above, the camera is below, and nothing is
        /// returned.
        /// </summary>
        static StackObject* set_farClipPlane_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            // esp - 1 holds the last argument pushed, which for a property setter is the new
            // value.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            // esp - 2 holds the receiver, which was pushed before the value.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Both conversions have succeeded by this point, so the property receives the
            // reinterpreted float.
            instance_of_this_method.farClipPlane = @value;

            // The returned top is two slots below the incoming esp.
            return __ret;
        }

        /// <summary>
        /// Getter for fieldOfView: one object slot in, one float slot out.
        /// </summary>
        static StackObject* get_fieldOfView_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result slot is the slot the camera came from, one below the incoming top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // After this point the camera is reached only through the local variable, so its slot
            // can be reused.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.fieldOfView;

            // Every float result here is returned as the Float tag plus raw bits; 60f sits in
            // Value as its bit pattern, not as the integer 60.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // The new top equals the incoming esp, so a getter leaves the height unchanged.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for fieldOfView, taking the float from the top slot.
        /// </summary>
        static StackObject* set_fieldOfView_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            // The top slot is read first, which keeps the top-down walk that every handler here
            // follows.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The bits are reinterpreted rather than converted, so the float the script pushed
            // arrives exactly as it was.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Only the object slot is released; the float slot never held a managed reference.
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.fieldOfView = @value;

            // Two slots are popped and none are pushed.
            return __ret;
        }

        /// <summary>
        /// Getter for renderingPath; the enum result does not use the inline integer form and goes
        /// out through PushObject.
        /// </summary>
        static StackObject* get_renderingPath_6(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // One slot is consumed, so the result replaces the receiver.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The value is held in a local until the receiver slot has been freed and can be
            // reused.
            var result_of_this_method = instance_of_this_method.renderingPath;

            // PushObject stores the RenderingPath at __ret, and its return value becomes the new
            // top, taking the place of the explicit __ret + 1 used for inline results.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for renderingPath; the value and the receiver are both object slots, so both are
        /// freed.
        /// </summary>
        static StackObject* set_renderingPath_7(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // CheckCLRTypes adapts whatever the script stored to the RenderingPath type before the
            // cast, so script-side values reach the CLR as the real enum.
            UnityEngine.RenderingPath @value = (UnityEngine.RenderingPath)typeof(UnityEngine.RenderingPath).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Unlike a float value, an enum argument lives in an object slot and therefore must be
            // released.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The enum is assigned only once both slots have been converted and freed.
            instance_of_this_method.renderingPath = @value;

            // Returning esp - 2 pops the value and the camera.
            return __ret;
        }

        /// <summary>
        /// Getter for actualRenderingPath, following the same steps as the renderingPath getter and
        /// ending with a pushed enum.
        /// </summary>
        static StackObject* get_actualRenderingPath_8(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result overwrites the receiver's slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The camera is read through the local after its slot is already freed, since the
            // local still holds the reference.
            var result_of_this_method = instance_of_this_method.actualRenderingPath;

            // The enum goes out through PushObject, whose return value becomes the top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for Reset: a void instance call whose only slot is the receiver.
        /// </summary>
        static StackObject* Reset_9(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // With no arguments, the receiver sits at esp - 1, which is also the lowest slot the
            // call owns.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Nothing is written back to the stack afterwards, so the call can follow the release
            // of the receiver slot.
            instance_of_this_method.Reset();

            // Returning esp - 1 pops the receiver and leaves no result.
            return __ret;
        }

        /// <summary>
        /// Getter for allowHDR; a bool result is returned inline as an integer.
        /// </summary>
        static StackObject* get_allowHDR_10(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result slot and the receiver slot are the same.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.allowHDR;

            // Bools use the Integer tag, so the script sees the same representation it would for
            // an int.
            __ret->ObjectType = ObjectTypes.Integer;
            // true is written as 1 and false as 0, which round-trips exactly through the setters'
            // comparison with 1.
            __ret->Value = result_of_this_method ? 1 : 0;
            // The new top is one slot past the result.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for allowHDR; the flag is inline on top and the camera is an object slot below
        /// it.
        /// </summary>
        static StackObject* set_allowHDR_11(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Only a Value of exactly 1 reads as true; 0 reads as false, and so does any other
            // integer such as 2 or -1.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            // The flag slot is inline, so only the receiver slot is freed below.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The flag is assigned after the receiver has been converted.
            instance_of_this_method.allowHDR = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for allowMSAA, which maps the bool to 1 or 0 in an Integer slot.
        /// </summary>
        static StackObject* get_allowMSAA_12(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // A one-slot call, so __ret is the receiver's slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The property is read once into a local and then encoded.
            var result_of_this_method = instance_of_this_method.allowMSAA;

            __ret->ObjectType = ObjectTypes.Integer;
            // false maps to 0 and true to 1.
            __ret->Value = result_of_this_method ? 1 : 0;
            // Returns the incoming esp, so the height is unchanged.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for allowMSAA, using the same bool decoding as every bool setter here.
        /// </summary>
        static StackObject* set_allowMSAA_13(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The call owns two slots, and the lower one is returned.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The value is compared with 1 rather than tested for non-zero, so 1 alone means true.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Freed once the camera has been taken out of the slot.
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.allowMSAA = @value;

            // The result is void, so the height drops by two.
            return __ret;
        }

        /// <summary>
        /// Getter for allowDynamicResolution, using the same bool-to-int encoding as the other bool
        /// getters.
        /// </summary>
        static StackObject* get_allowDynamicResolution_14(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Freed before the slot is reused for the encoded flag.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.allowDynamicResolution;

            __ret->ObjectType = ObjectTypes.Integer;
            // A true flag reaches the script as the integer 1.
            __ret->Value = result_of_this_method ? 1 : 0;
            // If esp was slot 8, the result is in slot 7 and slot 8 becomes the top again.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for allowDynamicResolution.
        /// </summary>
        static StackObject* set_allowDynamicResolution_15(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // A flag stored as 1 becomes true, and a stored 0 becomes false.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Only the object slot is freed; the inline flag holds nothing to release.
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.allowDynamicResolution = @value;

            // Returns the receiver's slot as the top, which discards both inputs.
            return __ret;
        }

        /// <summary>
        /// Getter for forceIntoRenderTexture, returned as 1 or 0.
        /// </summary>
        static StackObject* get_forceIntoRenderTexture_16(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The receiver's slot doubles as the result slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.forceIntoRenderTexture;

            __ret->ObjectType = ObjectTypes.Integer;
            // The conditional guarantees the stored value is 0 or 1 and nothing else.
            __ret->Value = result_of_this_method ? 1 : 0;
            // The top advances one slot past the result.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for forceIntoRenderTexture.
        /// </summary>
        static StackObject* set_forceIntoRenderTexture_17(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Value == 1 alone decides the flag.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The receiver slot is released after the cast.
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.forceIntoRenderTexture = @value;

            // The height drops by two.
            return __ret;
        }

        /// <summary>
        /// Getter for orthographicSize, returned as a float.
        /// </summary>
        static StackObject* get_orthographicSize_18(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.orthographicSize;

            // The slot that held the receiver is retagged as Float before its bits are
            // overwritten.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // The new top equals the incoming esp.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for orthographicSize.
        /// </summary>
        static StackObject* set_orthographicSize_19(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Reinterpreting the bits means a pushed 5.0f arrives as exactly 5.0f.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Only the receiver needs freeing.
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.orthographicSize = @value;

            // Both slots are dropped.
            return __ret;
        }

        /// <summary>
        /// Getter for orthographic, a bool that goes out as an integer.
        /// </summary>
        static StackObject* get_orthographic_20(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // One slot is consumed and one is produced.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.orthographic;

            __ret->ObjectType = ObjectTypes.Integer;
            // The 1 or 0 written here is the same form the orthographic setter expects.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for orthographic.
        /// </summary>
        static StackObject* set_orthographic_21(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Anything other than 1, including a stray 2, turns orthographic off.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.orthographic = @value;

            // Returns esp - 2.
            return __ret;
        }

        /// <summary>
        /// Getter for opaqueSortMode; the enum result is pushed as an object.
        /// </summary>
        static StackObject* get_opaqueSortMode_22(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The receiver's slot receives the pushed enum.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.opaqueSortMode;

            // The return value of PushObject is the new top, one past __ret.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for opaqueSortMode; the value and the camera are both object slots.
        /// </summary>
        static StackObject* set_opaqueSortMode_23(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The Rendering-namespace enum is adapted and cast in the same way as any other enum
            // argument.
            UnityEngine.Rendering.OpaqueSortMode @value = (UnityEngine.Rendering.OpaqueSortMode)typeof(UnityEngine.Rendering.OpaqueSortMode).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The enum slot is freed immediately after the read.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.opaqueSortMode = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for transparencySortMode, pushed as an object.
        /// </summary>
        static StackObject* get_transparencySortMode_24(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Read from the local reference after the receiver slot has been released.
            var result_of_this_method = instance_of_this_method.transparencySortMode;

            // The enum takes the receiver's slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for transparencySortMode.
        /// </summary>
        static StackObject* set_transparencySortMode_25(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The value slot at the top holds the enum as an object.
            UnityEngine.TransparencySortMode @value = (UnityEngine.TransparencySortMode)typeof(UnityEngine.TransparencySortMode).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Released before the receiver is read, so each slot is freed in the same top-down
            // order it is read.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.transparencySortMode = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for transparencySortAxis; the Vector3 struct result goes through PushObject.
        /// </summary>
        static StackObject* get_transparencySortAxis_26(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.transparencySortAxis;

            // The vector occupies the receiver's old slot, and the returned pointer is the new
            // top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for transparencySortAxis.
        /// </summary>
        static StackObject* set_transparencySortAxis_27(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The Vector3 comes out of an object slot, not as inline floats, which is why a Free
            // call follows.
            UnityEngine.Vector3 @value = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The vector is assigned after both slots are freed.
            instance_of_this_method.transparencySortAxis = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for ResetTransparencySortSettings: a void call with no arguments.
        /// </summary>
        static StackObject* ResetTransparencySortSettings_28(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Only the receiver slot is owned by this call.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.ResetTransparencySortSettings();

            // Returning esp - 1 pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Getter for depth, returned as a float.
        /// </summary>
        static StackObject* get_depth_29(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.depth;

            // The Float tag tells the interpreter to read the bits of Value as a float; a depth of
            // -1f is stored as its bit pattern, not as the integer -1.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // The height is unchanged.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for depth.
        /// </summary>
        static StackObject* set_depth_30(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The raw bits of the top slot give the float, and the slot is not freed.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The assignment comes after both reads.
            instance_of_this_method.depth = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for aspect, returned as a float.
        /// </summary>
        static StackObject* get_aspect_31(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The receiver slot is the result slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.aspect;

            // 16/9, about 1.7778f, is stored bit for bit, so the script reads back the same float.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // Returns the incoming esp.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for aspect.
        /// </summary>
        static StackObject* set_aspect_32(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The float is read inline and needs no release.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The value is assigned unchanged.
            instance_of_this_method.aspect = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for ResetAspect, a void call on the receiver alone.
        /// </summary>
        static StackObject* ResetAspect_33(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // One slot is owned by the call.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.ResetAspect();

            // The receiver is popped and no result is left behind.
            return __ret;
        }

        /// <summary>
        /// Getter for velocity, a read-only Vector3 that is pushed as an object.
        /// </summary>
        static StackObject* get_velocity_34(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result goes into the receiver's slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.velocity;

            // PushObject returns the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Getter for cullingMask, an int stored straight into Value.
        /// </summary>
        static StackObject* get_cullingMask_35(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // One slot in, one slot out.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.cullingMask;

            // The Integer tag with a plain copy keeps every bit; a mask of -1, with all 32 bits
            // set, comes back as -1.
            __ret->ObjectType = ObjectTypes.Integer;
            // No conversion is needed, because Value and the property are both 32-bit ints.
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for cullingMask.
        /// </summary>
        static StackObject* set_cullingMask_36(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The int is read directly from Value with no Free, because the slot is inline.
            System.Int32 @value = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The mask is assigned as received; bit patterns such as 1 << 31 survive because no
            // arithmetic is applied.
            instance_of_this_method.cullingMask = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for eventMask, returned inline as an int.
        /// </summary>
        static StackObject* get_eventMask_37(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The receiver's slot becomes the result slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.eventMask;

            // Same Integer form as cullingMask.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            // The top advances past the result.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for eventMask.
        /// </summary>
        static StackObject* set_eventMask_38(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The top slot's Value is taken as the mask.
            System.Int32 @value = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned after the receiver has been read and freed.
            instance_of_this_method.eventMask = @value;

            // Returns esp - 2.
            return __ret;
        }

        /// <summary>
        /// Getter for layerCullSpherical, a bool returned as 1 or 0.
        /// </summary>
        static StackObject* get_layerCullSpherical_39(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // One-slot call.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.layerCullSpherical;

            __ret->ObjectType = ObjectTypes.Integer;
            // true becomes 1 and false becomes 0.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for layerCullSpherical.
        /// </summary>
        static StackObject* set_layerCullSpherical_40(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // 1 means true, and every other value means false.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.layerCullSpherical = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for cameraType, an enum pushed as an object.
        /// </summary>
        static StackObject* get_cameraType_41(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result replaces the receiver.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.cameraType;

            // PushObject's return value is the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for cameraType.
        /// </summary>
        static StackObject* set_cameraType_42(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The enum arrives in an object slot at the top.
            UnityEngine.CameraType @value = (UnityEngine.CameraType)typeof(UnityEngine.CameraType).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Released because it is an object slot.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned once both slots are converted.
            instance_of_this_method.cameraType = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for layerCullDistances; the float array returned by the camera is pushed as an
        /// object.
        /// </summary>
        static StackObject* get_layerCullDistances_43(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The array replaces the receiver in its slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.layerCullDistances;

            // The array goes through PushObject like any other reference.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for layerCullDistances.
        /// </summary>
        static StackObject* set_layerCullDistances_44(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // A null array passes the cast as null and reaches the property unchanged.
            System.Single[] @value = (System.Single[])typeof(System.Single[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The array is assigned after the receiver is released.
            instance_of_this_method.layerCullDistances = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for useOcclusionCulling, a bool returned as 1 or 0.
        /// </summary>
        static StackObject* get_useOcclusionCulling_45(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.useOcclusionCulling;

            __ret->ObjectType = ObjectTypes.Integer;
            // Encoded with a conditional, so only 0 or 1 is ever stored.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for useOcclusionCulling.
        /// </summary>
        static StackObject* set_useOcclusionCulling_46(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The flag is true only for a stored 1.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.useOcclusionCulling = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for cullingMatrix; the Matrix4x4 struct is pushed as an object.
        /// </summary>
        static StackObject* get_cullingMatrix_47(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The matrix takes the receiver's slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.cullingMatrix;

            // PushObject's return value is the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for cullingMatrix.
        /// </summary>
        static StackObject* set_cullingMatrix_48(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The matrix comes from an object slot and is freed right after.
            UnityEngine.Matrix4x4 @value = (UnityEngine.Matrix4x4)typeof(UnityEngine.Matrix4x4).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned after both slots are read.
            instance_of_this_method.cullingMatrix = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for ResetCullingMatrix, a void call with no arguments.
        /// </summary>
        static StackObject* ResetCullingMatrix_49(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Runs on the local camera reference once its slot is free.
            instance_of_this_method.ResetCullingMatrix();

            // Pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Getter for backgroundColor; the Color struct is pushed as an object.
        /// </summary>
        static StackObject* get_backgroundColor_50(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.backgroundColor;

            // The colour replaces the receiver on the stack.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for backgroundColor.
        /// </summary>
        static StackObject* set_backgroundColor_51(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The Color struct is taken from the object slot on top.
            UnityEngine.Color @value = (UnityEngine.Color)typeof(UnityEngine.Color).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The colour is assigned once both slots are freed.
            instance_of_this_method.backgroundColor = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for clearFlags, an enum pushed as an object.
        /// </summary>
        static StackObject* get_clearFlags_52(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.clearFlags;

            // The enum takes the receiver's slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for clearFlags.
        /// </summary>
        static StackObject* set_clearFlags_53(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The CameraClearFlags value comes from the top object slot.
            UnityEngine.CameraClearFlags @value = (UnityEngine.CameraClearFlags)typeof(UnityEngine.CameraClearFlags).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned after the receiver has been converted.
            instance_of_this_method.clearFlags = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for depthTextureMode, pushed as an enum object.
        /// </summary>
        static StackObject* get_depthTextureMode_54(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.depthTextureMode;

            // PushObject's result is the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for depthTextureMode.
        /// </summary>
        static StackObject* set_depthTextureMode_55(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // DepthTextureMode is a flags enum, but it still travels as a single object slot, not
            // as an inline int.
            UnityEngine.DepthTextureMode @value = (UnityEngine.DepthTextureMode)typeof(UnityEngine.DepthTextureMode).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The combined flags are assigned as received.
            instance_of_this_method.depthTextureMode = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for clearStencilAfterLightingPass, returned as 1 or 0.
        /// </summary>
        static StackObject* get_clearStencilAfterLightingPass_56(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.clearStencilAfterLightingPass;

            __ret->ObjectType = ObjectTypes.Integer;
            // true maps to 1.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for clearStencilAfterLightingPass.
        /// </summary>
        static StackObject* set_clearStencilAfterLightingPass_57(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Only a stored 1 enables it.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.clearStencilAfterLightingPass = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for SetReplacementShader: three slots, with the camera at the bottom and then
        /// shader and replacementTag above it.
        /// </summary>
        static StackObject* SetReplacementShader_58(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // __ret is esp - 3, the receiver's slot; the method is void, so this pointer is also
            // the new top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // replacementTag, the last parameter, is on top at esp - 1; a null string passes the
            // cast as null.
            System.String @replacementTag = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // The shader sits at esp - 2, between the tag and the receiver.
            UnityEngine.Shader @shader = (UnityEngine.Shader)typeof(UnityEngine.Shader).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            // The receiver comes last in the walk, at the bottom of the three.
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The arguments are passed in declared order, shader before tag, even though they were
            // read in the opposite order.
            instance_of_this_method.SetReplacementShader(@shader, @replacementTag);

            // With esp at slot 12, slots 9 to 11 are consumed and slot 9 becomes the top.
            return __ret;
        }

        /// <summary>
        /// Handler for ResetReplacementShader, a void call on the receiver alone.
        /// </summary>
        static StackObject* ResetReplacementShader_59(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Called after the receiver slot is freed.
            instance_of_this_method.ResetReplacementShader();

            // Pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Getter for usePhysicalProperties, a bool returned as 1 or 0.
        /// </summary>
        static StackObject* get_usePhysicalProperties_60(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.usePhysicalProperties;

            __ret->ObjectType = ObjectTypes.Integer;
            // Encoded as 1 for true and 0 for false.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for usePhysicalProperties.
        /// </summary>
        static StackObject* set_usePhysicalProperties_61(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The comparison with 1 decides the flag.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.usePhysicalProperties = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for sensorSize; the Vector2 struct is pushed as an object.
        /// </summary>
        static StackObject* get_sensorSize_62(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.sensorSize;

            // The vector replaces the receiver.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for sensorSize.
        /// </summary>
        static StackObject* set_sensorSize_63(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The Vector2 comes from the top object slot and is freed after.
            UnityEngine.Vector2 @value = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned once both slots are converted.
            instance_of_this_method.sensorSize = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for lensShift, a Vector2 pushed as an object.
        /// </summary>
        static StackObject* get_lensShift_64(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.lensShift;

            // PushObject's return value is the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for lensShift.
        /// </summary>
        static StackObject* set_lensShift_65(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Read from the top object slot.
            UnityEngine.Vector2 @value = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The shift is assigned after the receiver is released.
            instance_of_this_method.lensShift = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for focalLength, returned as a float.
        /// </summary>
        static StackObject* get_focalLength_66(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.focalLength;

            // A focal length such as 50f is stored as its bit pattern under the Float tag.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // The height is unchanged.
            return __ret + 1;
        }

        /// <summary>
        /// Setter for focalLength.
        /// </summary>
        static StackObject* set_focalLength_67(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Reinterpreted from Value with no Free.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned as received.
            instance_of_this_method.focalLength = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for gateFit; the nested Camera.GateFitMode enum is pushed as an object.
        /// </summary>
        static StackObject* get_gateFit_68(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.gateFit;

            // The enum replaces the receiver.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for gateFit.
        /// </summary>
        static StackObject* set_gateFit_69(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The nested enum type is adapted and cast in the same way as top-level enums.
            UnityEngine.Camera.GateFitMode @value = (UnityEngine.Camera.GateFitMode)typeof(UnityEngine.Camera.GateFitMode).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned after both slots are freed.
            instance_of_this_method.gateFit = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for rect; the Rect struct is pushed as an object.
        /// </summary>
        static StackObject* get_rect_70(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.rect;

            // The rectangle takes the receiver's slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for rect.
        /// </summary>
        static StackObject* set_rect_71(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The Rect comes out of the top object slot.
            UnityEngine.Rect @value = (UnityEngine.Rect)typeof(UnityEngine.Rect).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned once both slots are converted.
            instance_of_this_method.rect = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for pixelRect, a Rect pushed as an object.
        /// </summary>
        static StackObject* get_pixelRect_72(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.pixelRect;

            // PushObject's return value is the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for pixelRect.
        /// </summary>
        static StackObject* set_pixelRect_73(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Read from the object slot at the top.
            UnityEngine.Rect @value = (UnityEngine.Rect)typeof(UnityEngine.Rect).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The assignment follows both reads.
            instance_of_this_method.pixelRect = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for pixelWidth, a read-only int stored inline.
        /// </summary>
        static StackObject* get_pixelWidth_74(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.pixelWidth;

            // The int is copied into Value under the Integer tag.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            // The top moves one slot past the result.
            return __ret + 1;
        }

        /// <summary>
        /// Getter for pixelHeight, following the same inline int path as pixelWidth.
        /// </summary>
        static StackObject* get_pixelHeight_75(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.pixelHeight;

            __ret->ObjectType = ObjectTypes.Integer;
            // The height in pixels is stored directly in Value.
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Getter for scaledPixelWidth, a read-only int.
        /// </summary>
        static StackObject* get_scaledPixelWidth_76(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.scaledPixelWidth;

            __ret->ObjectType = ObjectTypes.Integer;
            // No conversion is applied; the int goes straight into Value.
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Getter for scaledPixelHeight, a read-only int.
        /// </summary>
        static StackObject* get_scaledPixelHeight_77(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.scaledPixelHeight;

            __ret->ObjectType = ObjectTypes.Integer;
            // Stored inline like the other pixel sizes.
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Getter for targetTexture, which may unwrap an adaptor before pushing.
        /// </summary>
        static StackObject* get_targetTexture_78(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // One slot is consumed, and the result takes its place.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.targetTexture;

            // The result is viewed as object so that the adaptor test does not depend on the
            // static RenderTexture type.
            object obj_result_of_this_method = result_of_this_method;
            // If the texture is a CrossBindingAdaptorType, its ILInstance is pushed instead of the
            // adaptor, so script code gets back its own instance; any other value, null included,
            // goes through the plain push below.
            if (obj_result_of_this_method is CrossBindingAdaptorType)
            {
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            // The ordinary path pushes the RenderTexture, or null, as is.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for targetTexture.
        /// </summary>
        static StackObject* set_targetTexture_79(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // A null texture passes the cast as null and is assigned as such.
            UnityEngine.RenderTexture @value = (UnityEngine.RenderTexture)typeof(UnityEngine.RenderTexture).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned after both slots are released.
            instance_of_this_method.targetTexture = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for activeTexture, a read-only texture with the same adaptor unwrapping as
        /// targetTexture.
        /// </summary>
        static StackObject* get_activeTexture_80(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.activeTexture;

            object obj_result_of_this_method = result_of_this_method;
            // An adaptor result is replaced by its ILInstance before it is pushed.
            if (obj_result_of_this_method is CrossBindingAdaptorType)
            {
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            // Non-adaptor results, null among them, are pushed unchanged.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Getter for targetDisplay, an int stored inline.
        /// </summary>
        static StackObject* get_targetDisplay_81(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.targetDisplay;

            __ret->ObjectType = ObjectTypes.Integer;
            // The display index is copied into Value.
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for targetDisplay.
        /// </summary>
        static StackObject* set_targetDisplay_82(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The int is read from the top slot and not freed.
            System.Int32 @value = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned as received.
            instance_of_this_method.targetDisplay = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// SetTargetBuffers overload taking a single colour buffer: depthBuffer is on top,
        /// colourBuffer below it, and the receiver at the bottom.
        /// </summary>
        static StackObject* SetTargetBuffers_83(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Three slots are owned; the void result leaves esp - 3 as the top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // depthBuffer, the last parameter, is read first from esp - 1.
            UnityEngine.RenderBuffer @depthBuffer = (UnityEngine.RenderBuffer)typeof(UnityEngine.RenderBuffer).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // colorBuffer is read from esp - 2 as a single RenderBuffer struct.
            UnityEngine.RenderBuffer @colorBuffer = (UnityEngine.RenderBuffer)typeof(UnityEngine.RenderBuffer).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The buffers are passed in declared order, colour first, although depth was read
            // first.
            instance_of_this_method.SetTargetBuffers(@colorBuffer, @depthBuffer);

            // Pops all three slots.
            return __ret;
        }

        /// <summary>
        /// SetTargetBuffers overload taking an array of colour buffers; the slot layout matches the
        /// single-buffer overload, and only the cast at esp - 2 differs.
        /// </summary>
        static StackObject* SetTargetBuffers_84(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.RenderBuffer @depthBuffer = (UnityEngine.RenderBuffer)typeof(UnityEngine.RenderBuffer).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // The colour buffers arrive as one array object in a single slot, however many buffers
            // it holds.
            UnityEngine.RenderBuffer[] @colorBuffer = (UnityEngine.RenderBuffer[])typeof(UnityEngine.RenderBuffer[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Overload resolution picks the array version from the static type of colorBuffer.
            instance_of_this_method.SetTargetBuffers(@colorBuffer, @depthBuffer);

            // Pops three slots.
            return __ret;
        }

        /// <summary>
        /// Getter for cameraToWorldMatrix, a read-only Matrix4x4 pushed as an object.
        /// </summary>
        static StackObject* get_cameraToWorldMatrix_85(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.cameraToWorldMatrix;

            // The matrix replaces the receiver.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Getter for worldToCameraMatrix, pushed as an object.
        /// </summary>
        static StackObject* get_worldToCameraMatrix_86(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.worldToCameraMatrix;

            // PushObject's return value is the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for worldToCameraMatrix.
        /// </summary>
        static StackObject* set_worldToCameraMatrix_87(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The Matrix4x4 is read from the top object slot.
            UnityEngine.Matrix4x4 @value = (UnityEngine.Matrix4x4)typeof(UnityEngine.Matrix4x4).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned after both slots are freed.
            instance_of_this_method.worldToCameraMatrix = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for projectionMatrix, pushed as an object.
        /// </summary>
        static StackObject* get_projectionMatrix_88(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.projectionMatrix;

            // The matrix takes the receiver's slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for projectionMatrix.
        /// </summary>
        static StackObject* set_projectionMatrix_89(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The matrix is taken from the top slot and freed.
            UnityEngine.Matrix4x4 @value = (UnityEngine.Matrix4x4)typeof(UnityEngine.Matrix4x4).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned once both conversions have succeeded.
            instance_of_this_method.projectionMatrix = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for nonJitteredProjectionMatrix, pushed as an object.
        /// </summary>
        static StackObject* get_nonJitteredProjectionMatrix_90(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.nonJitteredProjectionMatrix;

            // Returns PushObject's new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for nonJitteredProjectionMatrix.
        /// </summary>
        static StackObject* set_nonJitteredProjectionMatrix_91(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Read from the top object slot.
            UnityEngine.Matrix4x4 @value = (UnityEngine.Matrix4x4)typeof(UnityEngine.Matrix4x4).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned after both reads.
            instance_of_this_method.nonJitteredProjectionMatrix = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for useJitteredProjectionMatrixForTransparentRendering, a bool returned as 1 or
        /// 0.
        /// </summary>
        static StackObject* get_useJitteredProjectionMatrixForTransparentRendering_92(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.useJitteredProjectionMatrixForTransparentRendering;

            __ret->ObjectType = ObjectTypes.Integer;
            // true is stored as 1.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for useJitteredProjectionMatrixForTransparentRendering.
        /// </summary>
        static StackObject* set_useJitteredProjectionMatrixForTransparentRendering_93(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Only a stored 1 turns it on.
            System.Boolean @value = ptr_of_this_method->Value == 1;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.useJitteredProjectionMatrixForTransparentRendering = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for previousViewProjectionMatrix, a read-only matrix pushed as an object.
        /// </summary>
        static StackObject* get_previousViewProjectionMatrix_94(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.previousViewProjectionMatrix;

            // The matrix replaces the receiver.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for ResetWorldToCameraMatrix, a void call with no arguments.
        /// </summary>
        static StackObject* ResetWorldToCameraMatrix_95(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.ResetWorldToCameraMatrix();

            // Pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Handler for ResetProjectionMatrix, a void call with no arguments.
        /// </summary>
        static StackObject* ResetProjectionMatrix_96(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.ResetProjectionMatrix();

            // Pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Handler for CalculateObliqueMatrix: the clipPlane Vector4 is on top and the camera below
        /// it, and a Matrix4x4 comes back.
        /// </summary>
        static StackObject* CalculateObliqueMatrix_97(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Two slots are consumed and one is produced, so the height drops by one.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The plane is a Vector4 struct taken from an object slot.
            UnityEngine.Vector4 @clipPlane = (UnityEngine.Vector4)typeof(UnityEngine.Vector4).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The computed matrix is held in a local until both input slots have been freed.
            var result_of_this_method = instance_of_this_method.CalculateObliqueMatrix(@clipPlane);

            // The matrix is pushed into the receiver's old slot at esp - 2.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// WorldToScreenPoint overload with an eye argument: eye on top, position below it, camera
        /// at the bottom.
        /// </summary>
        static StackObject* WorldToScreenPoint_98(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Three slots are consumed and one result is pushed, so the height drops by two.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The MonoOrStereoscopicEye enum arrives as an object and is read first because it is
            // the last parameter.
            UnityEngine.Camera.MonoOrStereoscopicEye @eye = (UnityEngine.Camera.MonoOrStereoscopicEye)typeof(UnityEngine.Camera.MonoOrStereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // position sits at esp - 2.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order: position, then eye.
            var result_of_this_method = instance_of_this_method.WorldToScreenPoint(@position, @eye);

            // With esp at slot 30, slots 27 to 29 are consumed, the Vector3 result goes into slot
            // 27, and slot 28 becomes the top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// WorldToViewportPoint overload with an eye argument, using the same three-slot layout.
        /// </summary>
        static StackObject* WorldToViewportPoint_99(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // eye is read from the top.
            UnityEngine.Camera.MonoOrStereoscopicEye @eye = (UnityEngine.Camera.MonoOrStereoscopicEye)typeof(UnityEngine.Camera.MonoOrStereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // position is read from esp - 2.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The result is a Vector3 held in a local until all three slots are freed.
            var result_of_this_method = instance_of_this_method.WorldToViewportPoint(@position, @eye);

            // Pushed at esp - 3.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// ViewportToWorldPoint overload with an eye argument.
        /// </summary>
        static StackObject* ViewportToWorldPoint_100(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // eye comes first in the top-down walk.
            UnityEngine.Camera.MonoOrStereoscopicEye @eye = (UnityEngine.Camera.MonoOrStereoscopicEye)typeof(UnityEngine.Camera.MonoOrStereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // position is the middle slot.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Arguments are passed back in declared order.
            var result_of_this_method = instance_of_this_method.ViewportToWorldPoint(@position, @eye);

            // The Vector3 result takes the receiver's slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// ScreenToWorldPoint overload with an eye argument.
        /// </summary>
        static StackObject* ScreenToWorldPoint_101(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // eye is on top.
            UnityEngine.Camera.MonoOrStereoscopicEye @eye = (UnityEngine.Camera.MonoOrStereoscopicEye)typeof(UnityEngine.Camera.MonoOrStereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // position is next down.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Called once every slot has been converted.
            var result_of_this_method = instance_of_this_method.ScreenToWorldPoint(@position, @eye);

            // Pushed at esp - 3, so the height drops by two.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// WorldToScreenPoint overload without an eye: position on top and camera below, so only
        /// two slots are owned.
        /// </summary>
        static StackObject* WorldToScreenPoint_102(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // esp - 2 is both the receiver's slot and the slot that receives the result.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The single argument is read from the top.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The one-argument overload is chosen here because no eye was supplied.
            var result_of_this_method = instance_of_this_method.WorldToScreenPoint(@position);

            // The height drops by one, compared with two for the overload that takes an eye.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// WorldToViewportPoint overload without an eye.
        /// </summary>
        static StackObject* WorldToViewportPoint_103(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // position is on top.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The single-argument overload is called.
            var result_of_this_method = instance_of_this_method.WorldToViewportPoint(@position);

            // The Vector3 replaces the receiver at esp - 2.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// ViewportToWorldPoint overload without an eye.
        /// </summary>
        static StackObject* ViewportToWorldPoint_104(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // position is read from esp - 1.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The position is the only argument.
            var result_of_this_method = instance_of_this_method.ViewportToWorldPoint(@position);

            // The result is pushed at esp - 2.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// ScreenToWorldPoint overload without an eye.
        /// </summary>
        static StackObject* ScreenToWorldPoint_105(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // position is on top.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The single-argument overload is used.
            var result_of_this_method = instance_of_this_method.ScreenToWorldPoint(@position);

            // The height drops by one.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for ScreenToViewportPoint, which takes one position and returns a Vector3.
        /// </summary>
        static StackObject* ScreenToViewportPoint_106(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The Vector3 is read from the top object slot.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The conversion runs on the local camera after both slots are released.
            var result_of_this_method = instance_of_this_method.ScreenToViewportPoint(@position);

            // Pushed into the receiver's slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for ViewportToScreenPoint, which has the same layout as ScreenToViewportPoint.
        /// </summary>
        static StackObject* ViewportToScreenPoint_107(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // position is on top.
            UnityEngine.Vector3 @position = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The result is kept in a local until pushed.
            var result_of_this_method = instance_of_this_method.ViewportToScreenPoint(@position);

            // Pushed at esp - 2.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// ViewportPointToRay overload with an eye argument; three slots are consumed and a Ray is
        /// produced.
        /// </summary>
        static StackObject* ViewportPointToRay_108(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // eye is read first from the top.
            UnityEngine.Camera.MonoOrStereoscopicEye @eye = (UnityEngine.Camera.MonoOrStereoscopicEye)typeof(UnityEngine.Camera.MonoOrStereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // pos is read from esp - 2.
            UnityEngine.Vector3 @pos = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Arguments are passed back in declared order, pos then eye.
            var result_of_this_method = instance_of_this_method.ViewportPointToRay(@pos, @eye);

            // The Ray struct is pushed as an object at esp - 3.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// ViewportPointToRay overload without an eye, using two slots.
        /// </summary>
        static StackObject* ViewportPointToRay_109(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // pos is the only argument.
            UnityEngine.Vector3 @pos = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The single-argument overload is called.
            var result_of_this_method = instance_of_this_method.ViewportPointToRay(@pos);

            // The Ray replaces the receiver.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// ScreenPointToRay overload with an eye argument.
        /// </summary>
        static StackObject* ScreenPointToRay_110(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // eye is on top.
            UnityEngine.Camera.MonoOrStereoscopicEye @eye = (UnityEngine.Camera.MonoOrStereoscopicEye)typeof(UnityEngine.Camera.MonoOrStereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // pos is next down.
            UnityEngine.Vector3 @pos = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order.
            var result_of_this_method = instance_of_this_method.ScreenPointToRay(@pos, @eye);

            // The Ray is pushed at esp - 3, so the height drops by two.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// ScreenPointToRay overload without an eye.
        /// </summary>
        static StackObject* ScreenPointToRay_111(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // pos is read from the top.
            UnityEngine.Vector3 @pos = (UnityEngine.Vector3)typeof(UnityEngine.Vector3).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The single-argument overload is called.
            var result_of_this_method = instance_of_this_method.ScreenPointToRay(@pos);

            // Pushed at esp - 2, so the height drops by one.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for CalculateFrustumCorners: five slots, with the camera at the bottom and then
        /// viewport, z, eye and outCorners above it.
        /// </summary>
        static StackObject* CalculateFrustumCorners_112(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // esp - 5 is the receiver's slot; the call is void, so this is also the new top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 5);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // outCorners, the last parameter, is on top as an array object.
            UnityEngine.Vector3[] @outCorners = (UnityEngine.Vector3[])typeof(UnityEngine.Vector3[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // eye is at esp - 2 as an enum object.
            UnityEngine.Camera.MonoOrStereoscopicEye @eye = (UnityEngine.Camera.MonoOrStereoscopicEye)typeof(UnityEngine.Camera.MonoOrStereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            // z is an inline float at esp - 3, read from raw bits and not freed, so this handler
            // makes four Free calls for five slots.
            System.Single @z = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 4);
            // viewport is a Rect struct at esp - 4.
            UnityEngine.Rect @viewport = (UnityEngine.Rect)typeof(UnityEngine.Rect).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 5);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order; the corners are written into the outCorners array, and
            // nothing goes back on the stack.
            instance_of_this_method.CalculateFrustumCorners(@viewport, @z, @eye, @outCorners);

            // With esp at slot 40, slots 35 to 39 are consumed and slot 35 becomes the top.
            return __ret;
        }

        /// <summary>
        /// The matrix is an out argument: its slot (esp minus 7) holds a reference to the caller's
        /// slot, and the computed matrix is written there once the call returns.
        /// </summary>
        static StackObject* CalculateProjectionMatrixFromPhysicalProperties_113(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Seven slots: six value arguments plus the out reference at the bottom; there is no
            // receiver because the method is static.
            StackObject* __ret = ILIntepreter.Minus(__esp, 7);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // gateFitParameters, the last parameter, is on top; it is a struct in an object slot
            // and is freed.
            UnityEngine.Camera.GateFitParameters @gateFitParameters = (UnityEngine.Camera.GateFitParameters)typeof(UnityEngine.Camera.GateFitParameters).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // farClip is an inline float at esp - 2 and is not freed.
            System.Single @farClip = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            // nearClip is an inline float at esp - 3.
            System.Single @nearClip = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 4);
            // lensShift is a Vector2 object at esp - 4.
            UnityEngine.Vector2 @lensShift = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 5);
            // sensorSize is a Vector2 object at esp - 5.
            UnityEngine.Vector2 @sensorSize = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 6);
            // focalLength, the first value argument, is an inline float at esp - 6.
            System.Single @focalLength = *(float*)&ptr_of_this_method->Value;

            // The local is filled by the call through out; nothing on the stack changes until the
            // call returns.
            UnityEngine.Matrix4x4 @output;

            // Passed in declared order, the reverse of the order in which the slots were read.
            UnityEngine.Camera.CalculateProjectionMatrixFromPhysicalProperties(out @output, @focalLength, @sensorSize, @lensShift, @nearClip, @farClip, @gateFitParameters);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 7);
            // ResolveReference follows the reference in the bottom slot to the caller's variable
            // slot.
            StackObject* ___dst_output = ILIntepreter.ResolveReference(ptr_of_this_method);
            // When the destination already holds an object, its __mStack entry at index Value is
            // replaced in place; otherwise PushObject writes the matrix into the destination slot.
            if (___dst_output->ObjectType == ObjectTypes.Object)
                __mStack[___dst_output->Value] = @output;
            else
                ILIntepreter.PushObject(___dst_output, __mStack, @output);
            // The slot holding the reference is released last, after the matrix has reached the
            // caller's variable.
            __intp.Free(ptr_of_this_method);

            // Returning esp - 7 pops all seven slots; the matrix reaches the caller only through
            // the destination slot, never as a pushed result.
            return __ret;
        }

        /// <summary>
        /// Handler for the static FocalLengthToFOV: two inline floats in, one float out, and no
        /// receiver.
        /// </summary>
        static StackObject* FocalLengthToFOV_114(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // esp - 2 is focalLength's slot, which becomes the result slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // sensorSize, the last parameter, is on top; neither float slot is freed.
            System.Single @sensorSize = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Single @focalLength = *(float*)&ptr_of_this_method->Value;

            // Passed in declared order, focal length first.
            var result_of_this_method = UnityEngine.Camera.FocalLengthToFOV(@focalLength, @sensorSize);

            // The returned field of view is stored as Float bits.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // With esp at slot 6, slots 4 and 5 are consumed, the result sits in slot 4, and slot
            // 5 is the top.
            return __ret + 1;
        }

        /// <summary>
        /// Handler for the static FOVToFocalLength, the inverse pairing of the previous handler,
        /// with the same two-float layout.
        /// </summary>
        static StackObject* FOVToFocalLength_115(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The fov slot at esp - 2 becomes the result slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // sensorSize is read from the top.
            System.Single @sensorSize = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Single @fov = *(float*)&ptr_of_this_method->Value;

            // Called with fov first, matching the declared order.
            var result_of_this_method = UnityEngine.Camera.FOVToFocalLength(@fov, @sensorSize);

            // The focal length goes back as a float.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // The height drops by one.
            return __ret + 1;
        }

        /// <summary>
        /// Static getters take no receiver, so nothing is popped and the result goes in the
        /// current top slot.
        /// </summary>
        static StackObject* get_main_116(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            // When Camera.main returns null, the adaptor test below is false and null is pushed as
            // is.
            var result_of_this_method = UnityEngine.Camera.main;

            object obj_result_of_this_method = result_of_this_method;
            // An adaptor result is unwrapped to its ILInstance so that script code receives its
            // own object.
            if (obj_result_of_this_method is CrossBindingAdaptorType)
            {
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            // Other results go out unchanged.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Static getter for Camera.current, following the same unwrap-then-push steps as get_main
        /// with nothing popped.
        /// </summary>
        static StackObject* get_current_117(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // No slots are consumed, so the result is written at esp.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = UnityEngine.Camera.current;

            object obj_result_of_this_method = result_of_this_method;
            // An adaptor is replaced by its ILInstance.
            if (obj_result_of_this_method is CrossBindingAdaptorType)
            {
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            // A null or plain camera is pushed as is.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Getter for scene; the Scene struct is pushed as an object.
        /// </summary>
        static StackObject* get_scene_118(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.scene;

            // The Scene takes the receiver's slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for scene.
        /// </summary>
        static StackObject* set_scene_119(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The Scene struct comes from the top object slot and is freed.
            UnityEngine.SceneManagement.Scene @value = (UnityEngine.SceneManagement.Scene)typeof(UnityEngine.SceneManagement.Scene).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned once both slots are converted.
            instance_of_this_method.scene = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for stereoEnabled, a read-only bool returned as 1 or 0.
        /// </summary>
        static StackObject* get_stereoEnabled_120(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.stereoEnabled;

            __ret->ObjectType = ObjectTypes.Integer;
            // true is stored as 1.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Getter for stereoSeparation, returned as a float.
        /// </summary>
        static StackObject* get_stereoSeparation_121(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.stereoSeparation;

            // The separation is stored as Float bits.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for stereoSeparation.
        /// </summary>
        static StackObject* set_stereoSeparation_122(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The float is read inline from the top.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned as received.
            instance_of_this_method.stereoSeparation = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for stereoConvergence, returned as a float.
        /// </summary>
        static StackObject* get_stereoConvergence_123(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.stereoConvergence;

            // Stored as Float bits in the receiver's old slot.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Setter for stereoConvergence.
        /// </summary>
        static StackObject* set_stereoConvergence_124(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Reinterpreted from Value and not freed.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned after the receiver is released.
            instance_of_this_method.stereoConvergence = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for areVRStereoViewMatricesWithinSingleCullTolerance, a read-only bool returned
        /// as 1 or 0.
        /// </summary>
        static StackObject* get_areVRStereoViewMatricesWithinSingleCullTolerance_125(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.areVRStereoViewMatricesWithinSingleCullTolerance;

            __ret->ObjectType = ObjectTypes.Integer;
            // The bool is encoded with a conditional.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Getter for stereoTargetEye; the StereoTargetEyeMask enum is pushed as an object.
        /// </summary>
        static StackObject* get_stereoTargetEye_126(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.stereoTargetEye;

            // The enum takes the receiver's slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Setter for stereoTargetEye.
        /// </summary>
        static StackObject* set_stereoTargetEye_127(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The mask arrives as an object on top.
            UnityEngine.StereoTargetEyeMask @value = (UnityEngine.StereoTargetEyeMask)typeof(UnityEngine.StereoTargetEyeMask).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Assigned once both slots are freed.
            instance_of_this_method.stereoTargetEye = @value;

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for stereoActiveEye, a read-only enum pushed as an object.
        /// </summary>
        static StackObject* get_stereoActiveEye_128(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.stereoActiveEye;

            // PushObject's return value is the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for GetStereoNonJitteredProjectionMatrix: the eye is on top, the camera below,
        /// and a matrix comes back.
        /// </summary>
        static StackObject* GetStereoNonJitteredProjectionMatrix_129(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The StereoscopicEye enum is read from the top object slot.
            UnityEngine.Camera.StereoscopicEye @eye = (UnityEngine.Camera.StereoscopicEye)typeof(UnityEngine.Camera.StereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The matrix for the chosen eye is kept in a local.
            var result_of_this_method = instance_of_this_method.GetStereoNonJitteredProjectionMatrix(@eye);

            // Pushed at esp - 2, so the height drops by one.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for GetStereoViewMatrix, with the same eye-in, matrix-out layout.
        /// </summary>
        static StackObject* GetStereoViewMatrix_130(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // eye is on top.
            UnityEngine.Camera.StereoscopicEye @eye = (UnityEngine.Camera.StereoscopicEye)typeof(UnityEngine.Camera.StereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The view matrix for that eye is read after both slots are freed.
            var result_of_this_method = instance_of_this_method.GetStereoViewMatrix(@eye);

            // Replaces the receiver.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for CopyStereoDeviceProjectionMatrixToNonJittered: a void call taking one eye.
        /// </summary>
        static StackObject* CopyStereoDeviceProjectionMatrixToNonJittered_131(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // eye is read from the top.
            UnityEngine.Camera.StereoscopicEye @eye = (UnityEngine.Camera.StereoscopicEye)typeof(UnityEngine.Camera.StereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Nothing is returned, so the stack gets no result.
            instance_of_this_method.CopyStereoDeviceProjectionMatrixToNonJittered(@eye);

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for GetStereoProjectionMatrix, which takes an eye and returns a matrix.
        /// </summary>
        static StackObject* GetStereoProjectionMatrix_132(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // eye is on top.
            UnityEngine.Camera.StereoscopicEye @eye = (UnityEngine.Camera.StereoscopicEye)typeof(UnityEngine.Camera.StereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The projection for the given eye.
            var result_of_this_method = instance_of_this_method.GetStereoProjectionMatrix(@eye);

            // Pushed at esp - 2.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for SetStereoProjectionMatrix: matrix on top, eye below it, and the camera at
        /// the bottom.
        /// </summary>
        static StackObject* SetStereoProjectionMatrix_133(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Three slots are owned; the void call leaves esp - 3 as the top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // matrix, the last parameter, is read first.
            UnityEngine.Matrix4x4 @matrix = (UnityEngine.Matrix4x4)typeof(UnityEngine.Matrix4x4).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // eye sits at esp - 2.
            UnityEngine.Camera.StereoscopicEye @eye = (UnityEngine.Camera.StereoscopicEye)typeof(UnityEngine.Camera.StereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order, eye before matrix.
            instance_of_this_method.SetStereoProjectionMatrix(@eye, @matrix);

            // Three slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for ResetStereoProjectionMatrices, a void call with no arguments.
        /// </summary>
        static StackObject* ResetStereoProjectionMatrices_134(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Called on the local camera once its slot is free.
            instance_of_this_method.ResetStereoProjectionMatrices();

            // Pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Handler for SetStereoViewMatrix, with the same three-slot layout as
        /// SetStereoProjectionMatrix.
        /// </summary>
        static StackObject* SetStereoViewMatrix_135(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // matrix is on top.
            UnityEngine.Matrix4x4 @matrix = (UnityEngine.Matrix4x4)typeof(UnityEngine.Matrix4x4).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // eye is next down.
            UnityEngine.Camera.StereoscopicEye @eye = (UnityEngine.Camera.StereoscopicEye)typeof(UnityEngine.Camera.StereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed back in declared order, eye first.
            instance_of_this_method.SetStereoViewMatrix(@eye, @matrix);

            // Three slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for ResetStereoViewMatrices, a void call with no arguments.
        /// </summary>
        static StackObject* ResetStereoViewMatrices_136(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Pops nothing but the receiver afterwards.
            instance_of_this_method.ResetStereoViewMatrices();

            return __ret;
        }

        /// <summary>
        /// Static getter for allCamerasCount; nothing is popped and an int is pushed.
        /// </summary>
        static StackObject* get_allCamerasCount_137(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // With no receiver and no arguments, the result slot is esp itself.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = UnityEngine.Camera.allCamerasCount;

            // The count is written inline as an Integer.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            // The height grows by one.
            return __ret + 1;
        }

        /// <summary>
        /// Static getter for allCameras; the Camera array is pushed as an object at esp.
        /// </summary>
        static StackObject* get_allCameras_138(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Nothing is consumed.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = UnityEngine.Camera.allCameras;

            // The array goes through PushObject, and its return value is the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Handler for the static GetAllCameras, which takes one Camera array and returns an int.
        /// </summary>
        static StackObject* GetAllCameras_139(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The array's slot at esp - 1 is reused for the returned int.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The array arrives as an object and its slot is freed before the int is written
            // there.
            UnityEngine.Camera[] @cameras = (UnityEngine.Camera[])typeof(UnityEngine.Camera[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Called with the array as its only argument.
            var result_of_this_method = UnityEngine.Camera.GetAllCameras(@cameras);

            // The returned int is stored inline, leaving the height unchanged.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// RenderToCubemap overload taking a Cubemap and faceMask: faceMask on top, cubemap below,
        /// and the camera at the bottom.
        /// </summary>
        static StackObject* RenderToCubemap_140(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Three slots are owned; a bool result goes into the lowest one.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // faceMask is an inline int and is not freed.
            System.Int32 @faceMask = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // The cubemap is an object slot at esp - 2.
            UnityEngine.Cubemap @cubemap = (UnityEngine.Cubemap)typeof(UnityEngine.Cubemap).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order, cubemap then faceMask.
            var result_of_this_method = instance_of_this_method.RenderToCubemap(@cubemap, @faceMask);

            __ret->ObjectType = ObjectTypes.Integer;
            // The bool outcome is stored as 1 or 0 at esp - 3.
            __ret->Value = result_of_this_method ? 1 : 0;
            // The height drops by two.
            return __ret + 1;
        }

        /// <summary>
        /// RenderToCubemap overload taking only a Cubemap.
        /// </summary>
        static StackObject* RenderToCubemap_141(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Two slots are owned.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The cubemap is on top.
            UnityEngine.Cubemap @cubemap = (UnityEngine.Cubemap)typeof(UnityEngine.Cubemap).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The single-argument Cubemap overload is called.
            var result_of_this_method = instance_of_this_method.RenderToCubemap(@cubemap);

            __ret->ObjectType = ObjectTypes.Integer;
            // 1 for true and 0 for false.
            __ret->Value = result_of_this_method ? 1 : 0;
            // The height drops by one.
            return __ret + 1;
        }

        /// <summary>
        /// RenderToCubemap overload taking a RenderTexture named cubemap and a faceMask.
        /// </summary>
        static StackObject* RenderToCubemap_142(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // faceMask is read inline from the top.
            System.Int32 @faceMask = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // The argument named cubemap is cast to RenderTexture here, which selects the
            // RenderTexture overload.
            UnityEngine.RenderTexture @cubemap = (UnityEngine.RenderTexture)typeof(UnityEngine.RenderTexture).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order.
            var result_of_this_method = instance_of_this_method.RenderToCubemap(@cubemap, @faceMask);

            __ret->ObjectType = ObjectTypes.Integer;
            // The bool is stored as 1 or 0.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// RenderToCubemap overload taking only a RenderTexture.
        /// </summary>
        static StackObject* RenderToCubemap_143(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The RenderTexture is read from the top.
            UnityEngine.RenderTexture @cubemap = (UnityEngine.RenderTexture)typeof(UnityEngine.RenderTexture).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The single-argument RenderTexture overload is called.
            var result_of_this_method = instance_of_this_method.RenderToCubemap(@cubemap);

            __ret->ObjectType = ObjectTypes.Integer;
            // The result is encoded as 1 or 0.
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// RenderToCubemap overload taking a RenderTexture, faceMask and stereoEye: four slots,
        /// with the camera at the bottom.
        /// </summary>
        static StackObject* RenderToCubemap_144(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // esp - 4 receives the bool result, and the height drops by three.
            StackObject* __ret = ILIntepreter.Minus(__esp, 4);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // stereoEye, the last parameter, is on top as an enum object.
            UnityEngine.Camera.MonoOrStereoscopicEye @stereoEye = (UnityEngine.Camera.MonoOrStereoscopicEye)typeof(UnityEngine.Camera.MonoOrStereoscopicEye).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // faceMask is an inline int at esp - 2 and is not freed.
            System.Int32 @faceMask = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            // The RenderTexture is at esp - 3.
            UnityEngine.RenderTexture @cubemap = (UnityEngine.RenderTexture)typeof(UnityEngine.RenderTexture).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 4);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order: cubemap, faceMask, stereoEye.
            var result_of_this_method = instance_of_this_method.RenderToCubemap(@cubemap, @faceMask, @stereoEye);

            __ret->ObjectType = ObjectTypes.Integer;
            // Stored as 1 or 0.
            __ret->Value = result_of_this_method ? 1 : 0;
            // With esp at slot 50, slots 46 to 49 are consumed, the bool sits in slot 46, and slot
            // 47 is the top.
            return __ret + 1;
        }

        /// <summary>
        /// Handler for Render, a void call on the receiver alone.
        /// </summary>
        static StackObject* Render_145(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Runs on the local camera after its slot is released.
            instance_of_this_method.Render();

            // Pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Handler for RenderWithShader, with the same three-slot layout as SetReplacementShader.
        /// </summary>
        static StackObject* RenderWithShader_146(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // replacementTag is on top.
            System.String @replacementTag = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // shader is at esp - 2.
            UnityEngine.Shader @shader = (UnityEngine.Shader)typeof(UnityEngine.Shader).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order, shader then tag.
            instance_of_this_method.RenderWithShader(@shader, @replacementTag);

            // Three slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for RenderDontRestore, a void call with no arguments.
        /// </summary>
        static StackObject* RenderDontRestore_147(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Called once the receiver slot is free.
            instance_of_this_method.RenderDontRestore();

            // Pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Handler for the static SetupCurrent: one Camera argument and no receiver.
        /// </summary>
        static StackObject* SetupCurrent_148(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The argument's slot at esp - 1 is the only slot owned.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // cur is an ordinary argument here, not a receiver, and a null value passes the cast
            // as null.
            UnityEngine.Camera @cur = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Called statically with the converted camera.
            UnityEngine.Camera.SetupCurrent(@cur);

            // Pops the argument, leaving no result.
            return __ret;
        }

        /// <summary>
        /// Handler for CopyFrom: the other camera is on top and the receiver below it.
        /// </summary>
        static StackObject* CopyFrom_149(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // other is read first, because it is the last pushed.
            UnityEngine.Camera @other = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // The receiver is read from esp - 2.
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The receiver copies from other.
            instance_of_this_method.CopyFrom(@other);

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Getter for commandBufferCount, a read-only int stored inline.
        /// </summary>
        static StackObject* get_commandBufferCount_150(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.commandBufferCount;

            __ret->ObjectType = ObjectTypes.Integer;
            // The count goes straight into Value.
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Handler for RemoveCommandBuffers, which takes one CameraEvent.
        /// </summary>
        static StackObject* RemoveCommandBuffers_151(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // evt arrives as an enum object on top.
            UnityEngine.Rendering.CameraEvent @evt = (UnityEngine.Rendering.CameraEvent)typeof(UnityEngine.Rendering.CameraEvent).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Called after both slots are freed.
            instance_of_this_method.RemoveCommandBuffers(@evt);

            // Two slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for RemoveAllCommandBuffers, a void call with no arguments.
        /// </summary>
        static StackObject* RemoveAllCommandBuffers_152(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.RemoveAllCommandBuffers();

            // Pops the receiver.
            return __ret;
        }

        /// <summary>
        /// Handler for AddCommandBuffer: buffer on top, evt below it, and the camera at the bottom.
        /// </summary>
        static StackObject* AddCommandBuffer_153(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // buffer, the last parameter, is read first.
            UnityEngine.Rendering.CommandBuffer @buffer = (UnityEngine.Rendering.CommandBuffer)typeof(UnityEngine.Rendering.CommandBuffer).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // evt is at esp - 2.
            UnityEngine.Rendering.CameraEvent @evt = (UnityEngine.Rendering.CameraEvent)typeof(UnityEngine.Rendering.CameraEvent).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order, evt then buffer.
            instance_of_this_method.AddCommandBuffer(@evt, @buffer);

            // Three slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for AddCommandBufferAsync: four slots, with queueType on top, then buffer, evt,
        /// and the camera at the bottom.
        /// </summary>
        static StackObject* AddCommandBufferAsync_154(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The void call leaves esp - 4 as the top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 4);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // queueType is the last parameter and so is read first.
            UnityEngine.Rendering.ComputeQueueType @queueType = (UnityEngine.Rendering.ComputeQueueType)typeof(UnityEngine.Rendering.ComputeQueueType).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // buffer is at esp - 2.
            UnityEngine.Rendering.CommandBuffer @buffer = (UnityEngine.Rendering.CommandBuffer)typeof(UnityEngine.Rendering.CommandBuffer).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            // evt is at esp - 3.
            UnityEngine.Rendering.CameraEvent @evt = (UnityEngine.Rendering.CameraEvent)typeof(UnityEngine.Rendering.CameraEvent).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 4);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order: evt, buffer, queueType.
            instance_of_this_method.AddCommandBufferAsync(@evt, @buffer, @queueType);

            // Four slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for RemoveCommandBuffer, with the same layout as AddCommandBuffer.
        /// </summary>
        static StackObject* RemoveCommandBuffer_155(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // buffer is on top.
            UnityEngine.Rendering.CommandBuffer @buffer = (UnityEngine.Rendering.CommandBuffer)typeof(UnityEngine.Rendering.CommandBuffer).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // evt is next down.
            UnityEngine.Rendering.CameraEvent @evt = (UnityEngine.Rendering.CameraEvent)typeof(UnityEngine.Rendering.CameraEvent).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Passed in declared order.
            instance_of_this_method.RemoveCommandBuffer(@evt, @buffer);

            // Three slots are popped.
            return __ret;
        }

        /// <summary>
        /// Handler for GetCommandBuffers: it takes one CameraEvent and returns a CommandBuffer
        /// array.
        /// </summary>
        static StackObject* GetCommandBuffers_156(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // evt is read from the top.
            UnityEngine.Rendering.CameraEvent @evt = (UnityEngine.Rendering.CameraEvent)typeof(UnityEngine.Rendering.CameraEvent).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            UnityEngine.Camera instance_of_this_method = (UnityEngine.Camera)typeof(UnityEngine.Camera).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The array is kept in a local until both slots are freed.
            var result_of_this_method = instance_of_this_method.GetCommandBuffers(@evt);

            // The array is pushed as an object at esp - 2, so the height drops by one.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Field getter for the static onPreCull delegate; the reference parameter o goes unread
        /// because the field is static. The suffix numbers on these accessors start again at 0.
        /// </summary>
        static object get_onPreCull_0(ref object o)
        {
            // Returned as object, whether null or not.
            return UnityEngine.Camera.onPreCull;
        }

        /// <summary>
        /// Field setter for onPreCull.
        /// </summary>
        static void set_onPreCull_0(ref object o, object v)
        {
            // v is cast to CameraCallback before it is stored; a null v clears the field, and a
            // value of any other type makes the cast throw InvalidCastException before the field
            // changes.
            UnityEngine.Camera.onPreCull = (UnityEngine.Camera.CameraCallback)v;
        }

        /// <summary>
        /// Field getter for the static onPreRender delegate.
        /// </summary>
        static object get_onPreRender_1(ref object o)
        {
            // Returned as object.
            return UnityEngine.Camera.onPreRender;
        }

        /// <summary>
        /// Field setter for onPreRender.
        /// </summary>
        static void set_onPreRender_1(ref object o, object v)
        {
            // A null v clears the field; a non-CameraCallback value throws before the assignment.
            UnityEngine.Camera.onPreRender = (UnityEngine.Camera.CameraCallback)v;
        }

        /// <summary>
        /// Field getter for the static onPostRender delegate.
        /// </summary>
        static object get_onPostRender_2(ref object o)
        {
            // Returned as object.
            return UnityEngine.Camera.onPostRender;
        }

        /// <summary>
        /// Field setter for onPostRender.
        /// </summary>
        static void set_onPostRender_2(ref object o, object v)
        {
            // The same cast rule as the other two setters applies.
            UnityEngine.Camera.onPostRender = (UnityEngine.Camera.CameraCallback)v;
        }

        /// <summary>
        /// Handles `new Camera()` from scripts. There are no arguments, so the new camera is pushed
        /// at the current top.
        /// </summary>
        static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            // The camera is created with the parameterless constructor, and PushObject places it
            // at esp; its return value, one slot up, becomes the new top.
            var result_of_this_method = new UnityEngine.Camera();

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
