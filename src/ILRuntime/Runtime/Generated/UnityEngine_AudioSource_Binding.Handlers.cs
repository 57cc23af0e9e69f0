/*
 * Holds the interpreter handlers for AudioSource members that move a float, a double, a ulong or
 * an out float across the interpreter stack. Each handler receives the stack top __esp and finds
 * its operands below it: the last argument at __esp minus 1, the receiver (if any) deepest. It
 * reads them, calls the real AudioSource member and returns the new top. A getter leaves one
 * result in the receiver's slot, a void method returns the receiver's slot itself so nothing is
 * left, and a bool-returning one hands that slot to PushBool. Object arguments come from the
 * managed stack __mStack and their slots are freed once read, while numeric ones are read straight
 * from the slot's bits.
 */
using System;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using UnityEngine;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// The AudioSource handlers that take or return a float, a double or a ulong. Those values are
    /// held in the slot itself rather than as objects: a float in the bits of Value, a double or a
    /// ulong across Value and ValueLow.
    /// </summary>
    internal partial class UnityEngine_AudioSource_Binding
    {
        /// <summary>
        /// Stack layout for a float getter: the receiver is at esp minus 1 and the result overwrites
        /// it, as a Float slot whose Value holds the float's bits.
        /// </summary>
        static unsafe StackObject* get_volume_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // domain is passed to every lookup that turns a slot into a CLR object.
            AppDomain domain = __intp.AppDomain;
            // The receiver's slot becomes the result slot, so the getter consumes one slot and
            // yields one.
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            // The receiver must be read before ret is overwritten; if these steps were swapped,
            // PopInstance would be handed the Float slot instead of the AudioSource.
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            float result = instance.volume;
            // ObjectType is set so that Value is treated as float bits rather than as an int.
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            // ret + 1 is the new top, one past the result: with __esp at slot 10, the receiver and
            // then the result sit at slot 9, and the top is 10 again.
            return ret + 1;
        }

        /// <summary>
        /// A float setter reads the value's bits back from the slot at esp minus 1; the slot
        /// holds no object, so it is not freed.
        /// </summary>
        static unsafe StackObject* set_volume_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // Two slots are consumed, the receiver at esp minus 2 and the value at esp minus 1;
            // returning ret pushes nothing because the setter is void.
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.volume = value;
            return ret;
        }

        static unsafe StackObject* get_pitch_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            // Same layout as get_volume_0; only the property read differs.
            float result = instance.pitch;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_pitch_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            // The float's sign bit travels in Value like its other bits, so a pitch of -1 arrives
            // as -1.
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.pitch = value;
            return ret;
        }

        static unsafe StackObject* get_time_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            // The playback position is returned through the same Float slot as volume.
            float result = instance.time;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_time_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.time = value;
            return ret;
        }

        /// <summary>
        /// The delay is a ulong, carried across Value and ValueLow.
        /// </summary>
        static unsafe StackObject* Play_12(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            // The ulong still fills a single slot, so ret is esp minus 2 as in the float setters,
            // and Play returns nothing, so nothing is pushed.
            ulong delay = *(ulong*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.Play(delay);
            return ret;
        }

        static unsafe StackObject* PlayDelayed_14(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            // PlayDelayed takes a float, so unlike Play_12 only Value's 32 bits are read.
            float delay = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.PlayDelayed(delay);
            return ret;
        }

        /// <summary>
        /// A double is carried across Value and ValueLow like the ulong above.
        /// </summary>
        static unsafe StackObject* PlayScheduled_15(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            // The eight bytes read are the same ones a ulong uses, here reinterpreted as a double.
            double time = *(double*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.PlayScheduled(time);
            return ret;
        }

        static unsafe StackObject* SetScheduledStartTime_16(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            // The start and end times use the same double layout as PlayScheduled_15.
            double time = *(double*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.SetScheduledStartTime(time);
            return ret;
        }

        static unsafe StackObject* SetScheduledEndTime_17(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            double time = *(double*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.SetScheduledEndTime(time);
            return ret;
        }

        static unsafe StackObject* PlayOneShot_24(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // Three slots are consumed: the receiver at esp minus 3, clip at esp minus 2 and
            // volumeScale at esp minus 1, because the last argument is pushed last.
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            float volumeScale = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            StackObject* ptr = ILIntepreter.Minus(__esp, 2);
            // The clip slot holds an object, so ToObject fetches it via __mStack, and it is
            // checked against AudioClip before the cast.
            var clip = (AudioClip)Extensions.CheckCLRTypes(typeof(AudioClip), StackObject.ToObject(ptr, domain, __mStack));
            // Only the clip slot is freed; the float slot holds no object.
            __intp.Free(ptr);
            // The receiver comes from the deepest slot, where ret also points; the method is void,
            // so nothing is written there afterwards.
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 3), domain, __mStack);
            instance.PlayOneShot(clip, volumeScale);
            return ret;
        }

        /// <summary>
        /// Static, so there is no receiver: the three arguments are the whole call.
        /// </summary>
        static unsafe StackObject* PlayClipAtPoint_26(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // With no receiver, esp minus 3 holds the first argument, clip, and ret points there,
            // so all three slots are dropped.
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            float volume = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            StackObject* ptr = ILIntepreter.Minus(__esp, 2);
            // ToObject returns the Vector3 boxed and the cast unboxes it; its slot is still freed
            // like any object slot.
            var position = (Vector3)Extensions.CheckCLRTypes(typeof(Vector3), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            // ptr is reused for the clip slot, and each object slot is freed right after its value
            // is taken.
            ptr = ILIntepreter.Minus(__esp, 3);
            var clip = (AudioClip)Extensions.CheckCLRTypes(typeof(AudioClip), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource.PlayClipAtPoint(clip, position, volume);
            return ret;
        }

        static unsafe StackObject* get_panStereo_37(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            // panStereo passes through unchanged in both directions; the handler does no range
            // check.
            float result = instance.panStereo;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_panStereo_38(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.panStereo = value;
            return ret;
        }

        static unsafe StackObject* get_spatialBlend_39(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            // spatialBlend uses the same one-slot float layout as every other property here.
            float result = instance.spatialBlend;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_spatialBlend_40(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.spatialBlend = value;
            return ret;
        }

        /// <summary>
        /// The getter and setter pairs from here on follow get_volume_0 and set_volume_1 exactly;
        /// only the property named differs.
        /// </summary>
        static unsafe StackObject* get_reverbZoneMix_47(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            float result = instance.reverbZoneMix;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_reverbZoneMix_48(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.reverbZoneMix = value;
            return ret;
        }

        static unsafe StackObject* get_dopplerLevel_55(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            float result = instance.dopplerLevel;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_dopplerLevel_56(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.dopplerLevel = value;
            return ret;
        }

        static unsafe StackObject* get_spread_57(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            float result = instance.spread;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_spread_58(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.spread = value;
            return ret;
        }

        /// <summary>
        /// minDistance and maxDistance are read and written separately, and the handlers do not
        /// check them against each other.
        /// </summary>
        static unsafe StackObject* get_minDistance_63(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            float result = instance.minDistance;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_minDistance_64(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.minDistance = value;
            return ret;
        }

        static unsafe StackObject* get_maxDistance_65(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            float result = instance.maxDistance;
            ret->ObjectType = ObjectTypes.Float;
            *(float*)&ret->Value = result;
            return ret + 1;
        }

        static unsafe StackObject* set_maxDistance_66(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.maxDistance = value;
            return ret;
        }

        static unsafe StackObject* SetSpatializerFloat_71(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            // value is read as float bits from esp minus 1 and index as a plain int from esp minus
            // 2; an int slot's Value is the int itself, so it needs no pointer cast.
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            int index = ILIntepreter.Minus(__esp, 2)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 3), domain, __mStack);
            bool result = instance.SetSpatializerFloat(index, value);
            // PushBool receives the receiver's slot, so three slots go in and one bool comes out.
            return PushBool(ret, result);
        }

        /// <summary>
        /// The value is an out argument: its slot holds a reference to the caller's slot, and
        /// the float read is written there as a Float once the call returns.
        /// </summary>
        static unsafe StackObject* GetSpatializerFloat_72(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            // value starts unassigned; the out call fills it, and only then is it copied to the
            // caller's slot.
            float value;
            int index = ILIntepreter.Minus(__esp, 2)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 3), domain, __mStack);
            bool result = instance.GetSpatializerFloat(index, out value);
            // The argument slot holds a reference, and ResolveReference follows it to the slot the
            // caller named, so the float reaches the caller's variable rather than the argument
            // slot that is about to be dropped.
            StackObject* target = ILIntepreter.ResolveReference(ILIntepreter.Minus(__esp, 1));
            target->ObjectType = ObjectTypes.Float;
            *(float*)&target->Value = value;
            // The bool is pushed only after the out value is stored, so the caller gets both
            // values.
            return PushBool(ret, result);
        }

        static unsafe StackObject* SetAmbisonicDecoderFloat_73(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            float value = *(float*)&ILIntepreter.Minus(__esp, 1)->Value;
            int index = ILIntepreter.Minus(__esp, 2)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 3), domain, __mStack);
            bool result = instance.SetAmbisonicDecoderFloat(index, value);
            return PushBool(ret, result);
        }

        /// <summary>
        /// Same out-argument layout as GetSpatializerFloat_72: the index at esp minus 2, the
        /// reference at esp minus 1 and the receiver at esp minus 3.
        /// </summary>
        static unsafe StackObject* GetAmbisonicDecoderFloat_74(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            float value;
            int index = ILIntepreter.Minus(__esp, 2)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 3), domain, __mStack);
            bool result = instance.GetAmbisonicDecoderFloat(index, out value);
            StackObject* target = ILIntepreter.ResolveReference(ILIntepreter.Minus(__esp, 1));
            target->ObjectType = ObjectTypes.Float;
            *(float*)&target->Value = value;
            return PushBool(ret, result);
        }
    }
}
