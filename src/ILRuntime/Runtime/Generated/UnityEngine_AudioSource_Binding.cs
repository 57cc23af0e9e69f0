/*
 * Connects interpreted script code to Unity's AudioSource component so that script calls to its
 * members run against the native object. Register looks up each AudioSource member by name and
 * exact parameter types, then gives the AppDomain the static handler to run in its place. Each
 * handler shown reads its arguments off the interpreter's evaluation stack from the top down,
 * unwraps the target instance, calls the real member and writes any result back into the slot the
 * instance or first argument occupied. PopInstance and PushBool are shared helpers for the
 * instance slot and for boolean results. Register has to run on an AppDomain before scripts make
 * these calls for the redirections to take effect.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using UnityEngine;
using UnityEngine.Audio;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    internal partial class UnityEngine_AudioSource_Binding
    {
        /// <summary>
        /// Registers a handler for each bound member, then factories for default instances and
        /// arrays, then the constructor. A handler is tied to the MethodBase found by its lookup,
        /// so the name and argument array in each pair must match the real signature for that
        /// handler to be used.
        /// </summary>
        public static unsafe void Register(AppDomain app)
        {
            // DeclaredOnly limits every lookup to members AudioSource declares itself, so
            // inherited members are not matched here. Instance and Static together let one flag
            // set find both the property accessors and the static PlayClipAtPoint overloads.
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            // Scratch locals reused for every lookup below. Each pair of lines overwrites both
            // before the registration call that reads them.
            MethodBase method;
            Type[] args;
            // Every lookup in this method, the constructor lookup included, runs against this one
            // type.
            Type type = typeof(AudioSource);

            // Properties are found through their compiler-generated accessor methods, such as
            // get_volume, and not through PropertyInfo. The empty argument array selects the
            // parameterless getter.
            args = new Type[0];
            method = type.GetMethod("get_volume", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_volume_0);
            // A setter accessor takes the property type as its single parameter, so float here is
            // what matches set_volume.
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_volume", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_volume_1);
            args = new Type[0];
            method = type.GetMethod("get_pitch", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_pitch_2);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_pitch", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_pitch_3);
            args = new Type[0];
            method = type.GetMethod("get_time", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_time_4);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_time", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_time_5);
            args = new Type[0];
            // timeSamples is an int property, unlike the float time property above, so its setter
            // lookup below uses int.
            method = type.GetMethod("get_timeSamples", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_timeSamples_6);
            args = new Type[] { typeof(int) };
            method = type.GetMethod("set_timeSamples", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_timeSamples_7);
            args = new Type[0];
            method = type.GetMethod("get_clip", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_clip_8);
            // Reference-typed properties match on their exact class. Passing a base type here
            // would not find set_clip.
            args = new Type[] { typeof(AudioClip) };
            method = type.GetMethod("set_clip", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_clip_9);
            args = new Type[0];
            method = type.GetMethod("get_outputAudioMixerGroup", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_outputAudioMixerGroup_10);
            args = new Type[] { typeof(AudioMixerGroup) };
            method = type.GetMethod("set_outputAudioMixerGroup", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_outputAudioMixerGroup_11);
            // Play has a ulong overload and a parameterless one. The argument arrays alone decide
            // which one Play_12 and Play_13 each replace, so swapping them would route calls to
            // the wrong handler.
            args = new Type[] { typeof(ulong) };
            method = type.GetMethod("Play", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, Play_12);
            args = new Type[0];
            method = type.GetMethod("Play", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, Play_13);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("PlayDelayed", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, PlayDelayed_14);
            // PlayScheduled and both scheduled-time setters take a double, so all three lookups
            // share this argument shape.
            args = new Type[] { typeof(double) };
            method = type.GetMethod("PlayScheduled", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, PlayScheduled_15);
            args = new Type[] { typeof(double) };
            method = type.GetMethod("SetScheduledStartTime", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetScheduledStartTime_16);
            args = new Type[] { typeof(double) };
            method = type.GetMethod("SetScheduledEndTime", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetScheduledEndTime_17);
            args = new Type[0];
            method = type.GetMethod("Stop", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, Stop_18);
            args = new Type[0];
            method = type.GetMethod("Pause", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, Pause_19);
            args = new Type[0];
            method = type.GetMethod("UnPause", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, UnPause_20);
            // isPlaying and isVirtual are read-only, so only getters are registered for them.
            args = new Type[0];
            method = type.GetMethod("get_isPlaying", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_isPlaying_21);
            args = new Type[0];
            method = type.GetMethod("get_isVirtual", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_isVirtual_22);
            // PlayOneShot is registered twice, with one argument and with a float added. Each
            // overload gets its own handler.
            args = new Type[] { typeof(AudioClip) };
            method = type.GetMethod("PlayOneShot", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, PlayOneShot_23);
            args = new Type[] { typeof(AudioClip), typeof(float) };
            method = type.GetMethod("PlayOneShot", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, PlayOneShot_24);
            // PlayClipAtPoint is static. BindingFlags.Static is what lets this lookup succeed, and
            // its handler does not pop an instance.
            args = new Type[] { typeof(AudioClip), typeof(Vector3) };
            method = type.GetMethod("PlayClipAtPoint", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, PlayClipAtPoint_25);
            args = new Type[] { typeof(AudioClip), typeof(Vector3), typeof(float) };
            method = type.GetMethod("PlayClipAtPoint", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, PlayClipAtPoint_26);
            args = new Type[0];
            method = type.GetMethod("get_loop", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_loop_27);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_loop", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_loop_28);
            args = new Type[0];
            method = type.GetMethod("get_ignoreListenerVolume", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_ignoreListenerVolume_29);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_ignoreListenerVolume", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_ignoreListenerVolume_30);
            args = new Type[0];
            method = type.GetMethod("get_playOnAwake", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_playOnAwake_31);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_playOnAwake", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_playOnAwake_32);
            args = new Type[0];
            method = type.GetMethod("get_ignoreListenerPause", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_ignoreListenerPause_33);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_ignoreListenerPause", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_ignoreListenerPause_34);
            args = new Type[0];
            method = type.GetMethod("get_velocityUpdateMode", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_velocityUpdateMode_35);
            // Enum-typed properties match on the enum type itself, here AudioVelocityUpdateMode,
            // not on its underlying integer.
            args = new Type[] { typeof(AudioVelocityUpdateMode) };
            method = type.GetMethod("set_velocityUpdateMode", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_velocityUpdateMode_36);
            args = new Type[0];
            method = type.GetMethod("get_panStereo", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_panStereo_37);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_panStereo", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_panStereo_38);
            args = new Type[0];
            method = type.GetMethod("get_spatialBlend", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_spatialBlend_39);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_spatialBlend", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_spatialBlend_40);
            args = new Type[0];
            method = type.GetMethod("get_spatialize", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_spatialize_41);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_spatialize", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_spatialize_42);
            args = new Type[0];
            method = type.GetMethod("get_spatializePostEffects", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_spatializePostEffects_43);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_spatializePostEffects", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_spatializePostEffects_44);
            // The array order must follow the declared parameter order, curve type first and curve
            // second, or no method matches.
            args = new Type[] { typeof(AudioSourceCurveType), typeof(AnimationCurve) };
            method = type.GetMethod("SetCustomCurve", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetCustomCurve_45);
            args = new Type[] { typeof(AudioSourceCurveType) };
            method = type.GetMethod("GetCustomCurve", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetCustomCurve_46);
            args = new Type[0];
            method = type.GetMethod("get_reverbZoneMix", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_reverbZoneMix_47);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_reverbZoneMix", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_reverbZoneMix_48);
            args = new Type[0];
            method = type.GetMethod("get_bypassEffects", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_bypassEffects_49);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_bypassEffects", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_bypassEffects_50);
            args = new Type[0];
            method = type.GetMethod("get_bypassListenerEffects", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_bypassListenerEffects_51);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_bypassListenerEffects", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_bypassListenerEffects_52);
            args = new Type[0];
            method = type.GetMethod("get_bypassReverbZones", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_bypassReverbZones_53);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_bypassReverbZones", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_bypassReverbZones_54);
            args = new Type[0];
            method = type.GetMethod("get_dopplerLevel", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_dopplerLevel_55);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_dopplerLevel", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_dopplerLevel_56);
            args = new Type[0];
            method = type.GetMethod("get_spread", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_spread_57);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_spread", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_spread_58);
            args = new Type[0];
            method = type.GetMethod("get_priority", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_priority_59);
            args = new Type[] { typeof(int) };
            method = type.GetMethod("set_priority", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_priority_60);
            args = new Type[0];
            method = type.GetMethod("get_mute", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_mute_61);
            args = new Type[] { typeof(bool) };
            method = type.GetMethod("set_mute", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_mute_62);
            args = new Type[0];
            method = type.GetMethod("get_minDistance", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_minDistance_63);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_minDistance", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_minDistance_64);
            args = new Type[0];
            method = type.GetMethod("get_maxDistance", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_maxDistance_65);
            args = new Type[] { typeof(float) };
            method = type.GetMethod("set_maxDistance", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_maxDistance_66);
            args = new Type[0];
            method = type.GetMethod("get_rolloffMode", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_rolloffMode_67);
            args = new Type[] { typeof(AudioRolloffMode) };
            method = type.GetMethod("set_rolloffMode", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_rolloffMode_68);
            // GetOutputData takes a sample buffer and a channel index. The buffer is filled by the
            // call rather than returned, so the handler returns nothing.
            args = new Type[] { typeof(float[]), typeof(int) };
            method = type.GetMethod("GetOutputData", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetOutputData_69);
            args = new Type[] { typeof(float[]), typeof(int), typeof(FFTWindow) };
            method = type.GetMethod("GetSpectrumData", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetSpectrumData_70);
            args = new Type[] { typeof(int), typeof(float) };
            method = type.GetMethod("SetSpatializerFloat", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetSpatializerFloat_71);
            // MakeByRefType builds float&, the only type that matches the by-reference float
            // parameter. A plain typeof(float) would not find this overload.
            args = new Type[] { typeof(int), typeof(float).MakeByRefType() };
            method = type.GetMethod("GetSpatializerFloat", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetSpatializerFloat_72);
            args = new Type[] { typeof(int), typeof(float) };
            method = type.GetMethod("SetAmbisonicDecoderFloat", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetAmbisonicDecoderFloat_73);
            // Same by-reference matching as the spatializer getter above, applied to the ambisonic
            // decoder getter.
            args = new Type[] { typeof(int), typeof(float).MakeByRefType() };
            method = type.GetMethod("GetAmbisonicDecoderFloat", flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetAmbisonicDecoderFloat_74);

            // Factory the AppDomain can use when it needs a default AudioSource instead of calling
            // a constructor through reflection.
            app.RegisterCLRCreateDefaultInstance(type, () => new AudioSource());
            // Array factory: a requested size of 4 yields an AudioSource[4] whose elements all
            // start as null.
            app.RegisterCLRCreateArrayInstance(type, size => new AudioSource[size]);

            // An empty argument array passed to GetConstructor selects the parameterless
            // constructor. It is redirected to Ctor_0 like any other method.
            args = new Type[0];
            method = type.GetConstructor(flags, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }

        /// <summary>
        /// Turns the stack slot at ptr into the AudioSource it refers to, then releases the slot.
        /// The object is read out before Free runs, and the cast throws InvalidCastException if the
        /// slot holds a non-null object that is not an AudioSource. Callers pass the deepest slot
        /// of their call, which is also the slot they return as ret.
        /// </summary>
        static unsafe AudioSource PopInstance(ILIntepreter __intp, StackObject* ptr, AppDomain domain, IList<object> __mStack)
        {
            var instance = (AudioSource)Extensions.CheckCLRTypes(typeof(AudioSource), StackObject.ToObject(ptr, domain, __mStack));
            // Releases the slot now that its object is held locally. Every handler that calls this
            // helper frees its instance slot through here.
            __intp.Free(ptr);
            return instance;
        }

        /// <summary>
        /// Encodes a bool in the interpreter's integer form: true becomes Value 1 and false becomes
        /// Value 0, both tagged Integer. The setters below decode only Value 1 as true, which
        /// matches this encoding.
        /// </summary>
        static unsafe StackObject* PushBool(StackObject* ret, bool value)
        {
            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = value ? 1 : 0;
            // Returning the slot after ret leaves exactly one value on the stack. For example,
            // with ret at slot 9 the new top is slot 10.
            return ret + 1;
        }

        /// <summary>
        /// Getter with an int result. The instance slot is reused for the result: if __esp is slot
        /// 10, the instance sits at 9, timeSamples is written into 9, and 10 is returned.
        /// </summary>
        static unsafe StackObject* get_timeSamples_6(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            // PopInstance gets the same address as ret, so the instance is read and freed before
            // the result overwrites that slot.
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            int result = instance.timeSamples;
            // An int is stored inline with the Integer tag, not through __mStack as object results
            // are.
            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = result;
            return ret + 1;
        }

        /// <summary>
        /// Setter with an int argument. The value sits at __esp - 1 and the instance at __esp - 2,
        /// which is also ret.
        /// </summary>
        static unsafe StackObject* set_timeSamples_7(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            // Primitive values are read straight from the slot's Value field. No Free is needed
            // because nothing was placed in __mStack for them.
            int value = ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.timeSamples = value;
            // Returning ret pops both slots and pushes nothing, as a void call should.
            return ret;
        }

        /// <summary>
        /// Getter with a reference result, which PushObject stores through __mStack into the freed
        /// instance slot.
        /// </summary>
        static unsafe StackObject* get_clip_8(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            AudioClip result = instance.clip;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        /// <summary>
        /// Object argument setter. The argument at __esp - 1 is converted and freed before the
        /// instance below it is popped, working from the top of the stack down.
        /// </summary>
        static unsafe StackObject* set_clip_9(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            // CheckCLRTypes adapts the raw stack object to AudioClip before the cast. A non-null
            // value of another type makes the cast throw.
            var value = (AudioClip)Extensions.CheckCLRTypes(typeof(AudioClip), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.clip = value;
            return ret;
        }

        /// <summary>
        /// Getter whose result type can be extended by script classes through an adaptor.
        /// </summary>
        static unsafe StackObject* get_outputAudioMixerGroup_10(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            AudioMixerGroup result = instance.outputAudioMixerGroup;
            // The result is viewed as object so it can be tested against the adaptor interface,
            // which the declared AudioMixerGroup type does not show.
            object boxed = result;
            // When the native object is an adaptor around a script instance, the script instance
            // is pushed instead, so script code gets back its own object rather than the adaptor.
            if (boxed is CrossBindingAdaptorType adaptor)
                return ILIntepreter.PushObject(ret, __mStack, adaptor.ILInstance, false);
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        /// <summary>
        /// Mirrors set_clip_9: the argument is read and freed first, then the instance is popped
        /// from __esp - 2.
        /// </summary>
        static unsafe StackObject* set_outputAudioMixerGroup_11(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            var value = (AudioMixerGroup)Extensions.CheckCLRTypes(typeof(AudioMixerGroup), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.outputAudioMixerGroup = value;
            return ret;
        }

        /// <summary>
        /// Parameterless void call: the only slot is the instance, and returning it leaves the
        /// stack one slot lower with no result.
        /// </summary>
        static unsafe StackObject* Play_13(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            instance.Play();
            return ret;
        }

        /// <summary>
        /// Same single-slot void pattern as Play_13, calling Stop.
        /// </summary>
        static unsafe StackObject* Stop_18(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            instance.Stop();
            return ret;
        }

        /// <summary>
        /// Same single-slot void pattern, calling Pause.
        /// </summary>
        static unsafe StackObject* Pause_19(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            instance.Pause();
            return ret;
        }

        /// <summary>
        /// Same single-slot void pattern, calling UnPause.
        /// </summary>
        static unsafe StackObject* UnPause_20(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            instance.UnPause();
            return ret;
        }

        /// <summary>
        /// Boolean getter: the instance slot is overwritten with 1 or 0 through PushBool, which
        /// also returns the new top of stack.
        /// </summary>
        static unsafe StackObject* get_isPlaying_21(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.isPlaying);
        }

        /// <summary>
        /// Same boolean getter pattern for the read-only isVirtual.
        /// </summary>
        static unsafe StackObject* get_isVirtual_22(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.isVirtual);
        }

        /// <summary>
        /// Single-argument instance call: clip at __esp - 1 and instance at __esp - 2. Both slots
        /// are consumed and nothing is pushed.
        /// </summary>
        static unsafe StackObject* PlayOneShot_23(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            var clip = (AudioClip)Extensions.CheckCLRTypes(typeof(AudioClip), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.PlayOneShot(clip);
            return ret;
        }

        /// <summary>
        /// Static call with two arguments and no instance, so ret is __esp - 2, the slot of the
        /// first argument, clip.
        /// </summary>
        static unsafe StackObject* PlayClipAtPoint_25(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            // The position is the last parameter, so it is on top of the stack and read first. The
            // cast to Vector3 unboxes the struct returned by ToObject.
            var position = (Vector3)Extensions.CheckCLRTypes(typeof(Vector3), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            // ptr is reused to step down to the clip slot after the position slot has been freed.
            ptr = ILIntepreter.Minus(__esp, 2);
            var clip = (AudioClip)Extensions.CheckCLRTypes(typeof(AudioClip), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            // Both arguments are passed in declaration order even though they were read in
            // reverse.
            AudioSource.PlayClipAtPoint(clip, position);
            return ret;
        }

        /// <summary>
        /// Boolean getter for loop, using the shared 1/0 encoding.
        /// </summary>
        static unsafe StackObject* get_loop_27(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.loop);
        }

        /// <summary>
        /// Boolean setter: the flag is at __esp - 1 and the instance at __esp - 2.
        /// </summary>
        static unsafe StackObject* set_loop_28(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            // Only a stored value of exactly 1 reads as true. A pushed false (0) reads as false,
            // and so does any other integer, such as 2.
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.loop = value;
            return ret;
        }

        /// <summary>
        /// Boolean getter for ignoreListenerVolume, encoded as 1 or 0.
        /// </summary>
        static unsafe StackObject* get_ignoreListenerVolume_29(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.ignoreListenerVolume);
        }

        /// <summary>
        /// Boolean setter following the same Value == 1 decoding as set_loop_28.
        /// </summary>
        static unsafe StackObject* set_ignoreListenerVolume_30(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.ignoreListenerVolume = value;
            return ret;
        }

        /// <summary>
        /// Boolean getter for playOnAwake.
        /// </summary>
        static unsafe StackObject* get_playOnAwake_31(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.playOnAwake);
        }

        /// <summary>
        /// Boolean setter for playOnAwake, with the same two-slot layout and decoding.
        /// </summary>
        static unsafe StackObject* set_playOnAwake_32(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.playOnAwake = value;
            return ret;
        }

        /// <summary>
        /// Boolean getter for ignoreListenerPause.
        /// </summary>
        static unsafe StackObject* get_ignoreListenerPause_33(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.ignoreListenerPause);
        }

        /// <summary>
        /// Boolean setter for ignoreListenerPause, with the same two-slot layout.
        /// </summary>
        static unsafe StackObject* set_ignoreListenerPause_34(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.ignoreListenerPause = value;
            return ret;
        }

        /// <summary>
        /// Enum getter. The enum is pushed as an object through PushObject, not written inline as
        /// an Integer the way int results are.
        /// </summary>
        static unsafe StackObject* get_velocityUpdateMode_35(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            AudioVelocityUpdateMode result = instance.velocityUpdateMode;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        /// <summary>
        /// Enum setter. The enum arrives as an object slot, so it is converted, unboxed by the cast
        /// and freed like a reference argument.
        /// </summary>
        static unsafe StackObject* set_velocityUpdateMode_36(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            var value = (AudioVelocityUpdateMode)Extensions.CheckCLRTypes(typeof(AudioVelocityUpdateMode), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.velocityUpdateMode = value;
            return ret;
        }

        /// <summary>
        /// Boolean getter for spatialize.
        /// </summary>
        static unsafe StackObject* get_spatialize_41(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.spatialize);
        }

        /// <summary>
        /// Boolean setter for spatialize, using the same Value == 1 rule.
        /// </summary>
        static unsafe StackObject* set_spatialize_42(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.spatialize = value;
            return ret;
        }

        /// <summary>
        /// Boolean getter for spatializePostEffects.
        /// </summary>
        static unsafe StackObject* get_spatializePostEffects_43(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.spatializePostEffects);
        }

        /// <summary>
        /// Boolean setter for spatializePostEffects.
        /// </summary>
        static unsafe StackObject* set_spatializePostEffects_44(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.spatializePostEffects = value;
            return ret;
        }

        /// <summary>
        /// Three-slot instance call: curve at __esp - 1, curve type at __esp - 2, instance at __esp
        /// - 3, which is also ret.
        /// </summary>
        static unsafe StackObject* SetCustomCurve_45(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            // The last parameter is read first because it is nearest the top of the stack.
            var curve = (AnimationCurve)Extensions.CheckCLRTypes(typeof(AnimationCurve), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            // Steps down one slot to the enum argument after freeing the curve's slot.
            ptr = ILIntepreter.Minus(__esp, 2);
            var curveType = (AudioSourceCurveType)Extensions.CheckCLRTypes(typeof(AudioSourceCurveType), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 3), domain, __mStack);
            // Called with the arguments back in declaration order. Returning ret drops all three
            // slots.
            instance.SetCustomCurve(curveType, curve);
            return ret;
        }

        /// <summary>
        /// One argument plus instance, with an object result. The curve type is read and freed
        /// before the instance, and the result then lands in the instance slot at __esp - 2.
        /// </summary>
        static unsafe StackObject* GetCustomCurve_46(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            var curveType = (AudioSourceCurveType)Extensions.CheckCLRTypes(typeof(AudioSourceCurveType), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            AnimationCurve result = instance.GetCustomCurve(curveType);
            // Same adaptor check as get_outputAudioMixerGroup_10, so a script subclass of
            // AnimationCurve comes back as its script instance.
            object boxed = result;
            if (boxed is CrossBindingAdaptorType adaptor)
                return ILIntepreter.PushObject(ret, __mStack, adaptor.ILInstance, false);
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        /// <summary>
        /// Boolean getter for bypassEffects.
        /// </summary>
        static unsafe StackObject* get_bypassEffects_49(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.bypassEffects);
        }

        /// <summary>
        /// Boolean setter for bypassEffects.
        /// </summary>
        static unsafe StackObject* set_bypassEffects_50(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.bypassEffects = value;
            return ret;
        }

        /// <summary>
        /// Boolean getter for bypassListenerEffects.
        /// </summary>
        static unsafe StackObject* get_bypassListenerEffects_51(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.bypassListenerEffects);
        }

        /// <summary>
        /// Boolean setter for bypassListenerEffects.
        /// </summary>
        static unsafe StackObject* set_bypassListenerEffects_52(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.bypassListenerEffects = value;
            return ret;
        }

        /// <summary>
        /// Boolean getter for bypassReverbZones.
        /// </summary>
        static unsafe StackObject* get_bypassReverbZones_53(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.bypassReverbZones);
        }

        /// <summary>
        /// Boolean setter for bypassReverbZones.
        /// </summary>
        static unsafe StackObject* set_bypassReverbZones_54(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.bypassReverbZones = value;
            return ret;
        }

        /// <summary>
        /// Int getter with the same inline Integer write as get_timeSamples_6.
        /// </summary>
        static unsafe StackObject* get_priority_59(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            int result = instance.priority;
            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = result;
            return ret + 1;
        }

        /// <summary>
        /// Int setter: the value is read inline from __esp - 1 and the instance is popped from
        /// __esp - 2.
        /// </summary>
        static unsafe StackObject* set_priority_60(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            int value = ILIntepreter.Minus(__esp, 1)->Value;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.priority = value;
            return ret;
        }

        /// <summary>
        /// Boolean getter for mute.
        /// </summary>
        static unsafe StackObject* get_mute_61(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            return PushBool(ret, instance.mute);
        }

        /// <summary>
        /// Boolean setter for mute, where only 1 means muted.
        /// </summary>
        static unsafe StackObject* set_mute_62(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            bool value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.mute = value;
            return ret;
        }

        /// <summary>
        /// Enum getter pushed as an object, like get_velocityUpdateMode_35.
        /// </summary>
        static unsafe StackObject* get_rolloffMode_67(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 1), domain, __mStack);
            AudioRolloffMode result = instance.rolloffMode;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        /// <summary>
        /// Enum setter unboxed from its object slot, like set_velocityUpdateMode_36.
        /// </summary>
        static unsafe StackObject* set_rolloffMode_68(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            var value = (AudioRolloffMode)Extensions.CheckCLRTypes(typeof(AudioRolloffMode), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 2), domain, __mStack);
            instance.rolloffMode = value;
            return ret;
        }

        /// <summary>
        /// For GetOutputData(buf, 0) the stack holds channel 0 at __esp - 1, buf at __esp - 2 and
        /// the instance at __esp - 3. The method fills the buffer and returns nothing, so ret is
        /// returned unchanged.
        /// </summary>
        static unsafe StackObject* GetOutputData_69(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 3);
            // The channel is an int read inline, so unlike the buffer it needs no Free.
            int channel = ILIntepreter.Minus(__esp, 1)->Value;
            StackObject* ptr = ILIntepreter.Minus(__esp, 2);
            var samples = (float[])Extensions.CheckCLRTypes(typeof(float[]), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 3), domain, __mStack);
            instance.GetOutputData(samples, channel);
            return ret;
        }

        /// <summary>
        /// Four-slot call: window at __esp - 1, channel at __esp - 2, sample buffer at __esp - 3,
        /// instance at __esp - 4.
        /// </summary>
        static unsafe StackObject* GetSpectrumData_70(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 4);
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            // The FFTWindow enum is an object slot, so it is converted and freed, while the
            // channel below it is read inline.
            var window = (FFTWindow)Extensions.CheckCLRTypes(typeof(FFTWindow), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            int channel = ILIntepreter.Minus(__esp, 2)->Value;
            // ptr is reused for the buffer slot, two below the window slot, since the channel slot
            // between them needs no conversion.
            ptr = ILIntepreter.Minus(__esp, 3);
            var samples = (float[])Extensions.CheckCLRTypes(typeof(float[]), StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            AudioSource instance = PopInstance(__intp, ILIntepreter.Minus(__esp, 4), domain, __mStack);
            instance.GetSpectrumData(samples, channel, window);
            return ret;
        }

        /// <summary>
        /// Constructor redirection with no arguments, so there is nothing to pop and the new object
        /// goes into the first free slot.
        /// </summary>
        static unsafe StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // Subtracting 0 leaves ret equal to __esp, which is where the result is pushed.
            // PushObject returns the slot after it, leaving the stack one slot higher.
            StackObject* ret = ILIntepreter.Minus(__esp, 0);
            var result = new AudioSource();
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }
    }
}
