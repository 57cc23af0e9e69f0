/*
 * Bridges script calls into the 2D physics queries of UnityEngine.Physics2D for the ILRuntime
 * interpreter, and also exposes three layer-mask constants and a parameterless constructor. Each
 * stack-based method finds its N arguments in the N slots just below __esp, with the last argument
 * at __esp - 1. It converts each slot to its CLR type with StackObject.ToObject and CheckCLRTypes,
 * and frees the slot once it has been read. It then calls the matching Physics2D overload, writes
 * the result into the first argument's slot, and returns the address just above that slot as the
 * new stack top. The getters return boxed constants and do not touch the interpreter stack.
 */
namespace ILRuntime.Runtime.Generated
{
    using System;
    using System.Collections.Generic;
    using ILRuntime.CLR.Method;
    using ILRuntime.CLR.Utils;
    using ILRuntime.Runtime.Intepreter;
    using ILRuntime.Runtime.Stack;
    using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

    internal unsafe partial class UnityEngine_Physics2D_Binding
    {
        /// <summary>
        /// Takes four arguments: pointA at __esp - 4, point at __esp - 3, contactFilter at __esp -
        /// 2 and results at __esp - 1. For example, with __esp at slot 10 the arguments sit in
        /// slots 6 to 9, the int count lands in slot 6, and slot 7 is returned, so the call removes
        /// four values and leaves one.
        /// </summary>
        private static unsafe StackObject* OverlapArea_210(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // ToObject needs the AppDomain to turn slot contents back into CLR objects.
            AppDomain appdomain = __intp.AppDomain;
            // The lowest argument slot also holds the return value, so its address is taken before
            // the arguments are read.
            StackObject* ptr_of_this_method = __esp - 4;
            StackObject* ptr_of_this_method2 = __esp - 1;
            // Arguments are read from the top down, the reverse of the order they were pushed in.
            // Each ToObject result goes through CheckCLRTypes and is then cast, so a converted
            // value of the wrong type throws at the cast.
            UnityEngine.Collider2D[] @__results = (UnityEngine.Collider2D[])typeof(UnityEngine.Collider2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            // Freeing the slot straight after reading it releases what it held, so the first
            // argument's slot can later be overwritten with the result.
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            // ContactFilter2D is a struct, so the cast unboxes the converted value and a null
            // would throw here rather than give a default filter.
            UnityEngine.ContactFilter2D @__contactFilter = (UnityEngine.ContactFilter2D)typeof(UnityEngine.ContactFilter2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Vector2 @__point = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 4;
            UnityEngine.Vector2 @__pointA = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            // The arguments are passed in the Physics2D parameter order (pointA, point, filter,
            // results), which is the reverse of the order they were read in above.
            int result_of_this_method = UnityEngine.Physics2D.OverlapArea(@__pointA, @__point, @__contactFilter, @__results);
            StackObject* o = ptr_of_this_method;
            // An int return is stored inline: the slot is tagged Integer and given the raw value,
            // and nothing is placed in __mStack.
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            // Returning one past the result slot pops all four arguments and leaves the count in
            // their place.
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// This two-argument overload returns a newly built Collider2D array instead of filling
        /// one, so its object result goes through PushObject rather than being written inline.
        /// </summary>
        private static unsafe StackObject* OverlapAreaAll_211(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            // The result slot is the first argument, two below the top.
            StackObject* ptr_of_this_method = __esp - 2;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.Vector2 @__point = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.Vector2 @__pointA = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            UnityEngine.Collider2D[] result_of_this_method = UnityEngine.Physics2D.OverlapAreaAll(@__pointA, @__point);
            // PushObject places the array at the first argument's slot, and its return value
            // becomes the new stack top.
            return ILIntepreter.PushObject(ptr_of_this_method, __mStack, result_of_this_method);
        }

        /// <summary>
        /// This is the same query with a layer mask as the third argument, which moves the first
        /// argument down to __esp - 3.
        /// </summary>
        private static unsafe StackObject* OverlapAreaAll_212(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 3;
            StackObject* ptr_of_this_method2 = __esp - 1;
            // The mask is an int held directly in the slot's Value field, so unlike the struct and
            // object arguments it needs no ToObject conversion and no Free call.
            int @__layerMask = ptr_of_this_method2->Value;
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.Vector2 @__point = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Vector2 @__pointA = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            // A mask of -1 selects every layer, the same value that AllLayers returns further
            // down.
            UnityEngine.Collider2D[] result_of_this_method = UnityEngine.Physics2D.OverlapAreaAll(@__pointA, @__point, @__layerMask);
            return ILIntepreter.PushObject(ptr_of_this_method, __mStack, result_of_this_method);
        }

        /// <summary>
        /// In this non-allocating variant the caller supplies the results array and gets back an
        /// int count. With three arguments, the count lands at __esp - 3 and __esp - 2 is returned.
        /// </summary>
        private static unsafe StackObject* OverlapAreaNonAlloc_215(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 3;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.Collider2D[] @__results = (UnityEngine.Collider2D[])typeof(UnityEngine.Collider2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.Vector2 @__point = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Vector2 @__pointA = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            // Unity writes at most results.Length hits into the array, so the returned count is
            // capped by the array's length even when more colliders overlap.
            int result_of_this_method = UnityEngine.Physics2D.OverlapAreaNonAlloc(@__pointA, @__point, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// This four-argument NonAlloc overload takes a layer mask. The mask at __esp - 1 is read
        /// inline, the other arguments are converted and freed, and pointA's slot at __esp - 4
        /// becomes the result slot.
        /// </summary>
        private static unsafe StackObject* OverlapAreaNonAlloc_216(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 4;
            StackObject* ptr_of_this_method2 = __esp - 1;
            int @__layerMask = ptr_of_this_method2->Value;
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.Collider2D[] @__results = (UnityEngine.Collider2D[])typeof(UnityEngine.Collider2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Vector2 @__point = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 4;
            UnityEngine.Vector2 @__pointA = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.OverlapAreaNonAlloc(@__pointA, @__point, @__results, @__layerMask);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// Tests one collider against others: the collider is at __esp - 3, the filter at __esp - 2
        /// and the results array at __esp - 1, and the overlap count replaces the collider in the
        /// lowest slot.
        /// </summary>
        private static unsafe StackObject* OverlapCollider_232(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 3;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.Collider2D[] @__results = (UnityEngine.Collider2D[])typeof(UnityEngine.Collider2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.ContactFilter2D @__contactFilter = (UnityEngine.ContactFilter2D)typeof(UnityEngine.ContactFilter2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            // The collider is read last even though it is the first parameter, because the slots
            // are walked from the top of the stack down.
            UnityEngine.Collider2D @__collider = (UnityEngine.Collider2D)typeof(UnityEngine.Collider2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.OverlapCollider(@__collider, @__contactFilter, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// Gets the contacts between two given colliders: collider at __esp - 4, collider2 at __esp
        /// - 3, with the filter and the ContactPoint2D results above them.
        /// </summary>
        private static unsafe StackObject* GetContacts_233(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 4;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.ContactPoint2D[] @__results = (UnityEngine.ContactPoint2D[])typeof(UnityEngine.ContactPoint2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.ContactFilter2D @__contactFilter = (UnityEngine.ContactFilter2D)typeof(UnityEngine.ContactFilter2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Collider2D @__collider2 = (UnityEngine.Collider2D)typeof(UnityEngine.Collider2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 4;
            // The two colliders are passed on in the order they were pushed, collider first and
            // collider2 second, so reading either slot into the other variable would swap them in
            // the call.
            UnityEngine.Collider2D @__collider = (UnityEngine.Collider2D)typeof(UnityEngine.Collider2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__collider, @__collider2, @__contactFilter, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// This collider-only overload fills a ContactPoint2D array. With two arguments, the count
        /// is written at __esp - 2 and __esp - 1 is returned.
        /// </summary>
        private static unsafe StackObject* GetContacts_234(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 2;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.ContactPoint2D[] @__results = (UnityEngine.ContactPoint2D[])typeof(UnityEngine.ContactPoint2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.Collider2D @__collider = (UnityEngine.Collider2D)typeof(UnityEngine.Collider2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            // C# overload resolution picks the Physics2D method from the static types of the
            // locals. Here that is ContactPoint2D[], while GetContacts_236 uses Collider2D[],
            // which gives contact points in one case and touching colliders in the other.
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__collider, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// Takes a collider, a filter and a ContactPoint2D array. The filter is a struct, so it is
        /// converted from its slot rather than read from Value the way an int mask is.
        /// </summary>
        private static unsafe StackObject* GetContacts_235(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 3;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.ContactPoint2D[] @__results = (UnityEngine.ContactPoint2D[])typeof(UnityEngine.ContactPoint2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.ContactFilter2D @__contactFilter = (UnityEngine.ContactFilter2D)typeof(UnityEngine.ContactFilter2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Collider2D @__collider = (UnityEngine.Collider2D)typeof(UnityEngine.Collider2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__collider, @__contactFilter, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// Has the same shape as GetContacts_234, but the array is Collider2D[], so it collects the
        /// colliders in contact instead of contact points.
        /// </summary>
        private static unsafe StackObject* GetContacts_236(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 2;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.Collider2D[] @__results = (UnityEngine.Collider2D[])typeof(UnityEngine.Collider2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.Collider2D @__collider = (UnityEngine.Collider2D)typeof(UnityEngine.Collider2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__collider, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// This is the filtered counterpart of GetContacts_236: the filter at __esp - 2 limits
        /// which touching colliders are written into results and counted.
        /// </summary>
        private static unsafe StackObject* GetContacts_237(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 3;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.Collider2D[] @__results = (UnityEngine.Collider2D[])typeof(UnityEngine.Collider2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.ContactFilter2D @__contactFilter = (UnityEngine.ContactFilter2D)typeof(UnityEngine.ContactFilter2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Collider2D @__collider = (UnityEngine.Collider2D)typeof(UnityEngine.Collider2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__collider, @__contactFilter, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// This rigidbody-based overload writes the rigidbody's contacts, with the rigidbody at
        /// __esp - 2, into the ContactPoint2D array at __esp - 1.
        /// </summary>
        private static unsafe StackObject* GetContacts_238(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 2;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.ContactPoint2D[] @__results = (UnityEngine.ContactPoint2D[])typeof(UnityEngine.ContactPoint2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.Rigidbody2D @__rigidbody = (UnityEngine.Rigidbody2D)typeof(UnityEngine.Rigidbody2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__rigidbody, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// Takes a rigidbody, a filter and a ContactPoint2D array in three slots, and the
        /// rigidbody's slot at __esp - 3 receives the count.
        /// </summary>
        private static unsafe StackObject* GetContacts_239(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 3;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.ContactPoint2D[] @__results = (UnityEngine.ContactPoint2D[])typeof(UnityEngine.ContactPoint2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.ContactFilter2D @__contactFilter = (UnityEngine.ContactFilter2D)typeof(UnityEngine.ContactFilter2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Rigidbody2D @__rigidbody = (UnityEngine.Rigidbody2D)typeof(UnityEngine.Rigidbody2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__rigidbody, @__contactFilter, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// Takes a rigidbody with a Collider2D array, so it returns the colliders touching the
        /// rigidbody rather than contact points.
        /// </summary>
        private static unsafe StackObject* GetContacts_240(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 2;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.Collider2D[] @__results = (UnityEngine.Collider2D[])typeof(UnityEngine.Collider2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.Rigidbody2D @__rigidbody = (UnityEngine.Rigidbody2D)typeof(UnityEngine.Rigidbody2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__rigidbody, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// Takes a rigidbody, a filter and a Collider2D array, read from the top down and freed in
        /// turn, with the count left in the rigidbody's slot at __esp - 3.
        /// </summary>
        private static unsafe StackObject* GetContacts_241(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method = __esp - 3;
            StackObject* ptr_of_this_method2 = __esp - 1;
            UnityEngine.Collider2D[] @__results = (UnityEngine.Collider2D[])typeof(UnityEngine.Collider2D[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 2;
            UnityEngine.ContactFilter2D @__contactFilter = (UnityEngine.ContactFilter2D)typeof(UnityEngine.ContactFilter2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            ptr_of_this_method2 = __esp - 3;
            UnityEngine.Rigidbody2D @__rigidbody = (UnityEngine.Rigidbody2D)typeof(UnityEngine.Rigidbody2D).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            int result_of_this_method = UnityEngine.Physics2D.GetContacts(@__rigidbody, @__contactFilter, @__results);
            StackObject* o = ptr_of_this_method;
            o->ObjectType = ObjectTypes.Integer;
            o->Value = result_of_this_method;
            return ptr_of_this_method + 1;
        }

        /// <summary>
        /// This field getter ignores o and returns the boxed int 4, which in binary has only bit 2
        /// set, a mask of one layer.
        /// </summary>
        private static object get_IgnoreRaycastLayer_0(ref object o)
        {
            return 4;
        }

        private static object get_DefaultRaycastLayers_1(ref object o)
        {
            // -5 is the bitwise complement of 4, so this mask has every bit set except the one
            // that IgnoreRaycastLayer returns.
            return -5;
        }

        private static object get_AllLayers_2(ref object o)
        {
            // -1 has all 32 bits set, which makes a mask that includes every layer.
            return -1;
        }

        /// <summary>
        /// This constructor binding takes no arguments, so the new object is pushed at __esp itself
        /// and the stack grows by one.
        /// </summary>
        private static unsafe StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain appdomain = __intp.AppDomain;
            // Subtracting zero keeps the same form as the other bindings; with no arguments there
            // is nothing to pop.
            StackObject* ptr_of_this_method = __esp - 0;
            UnityEngine.Physics2D obj = new UnityEngine.Physics2D();
            return ILIntepreter.PushObject(ptr_of_this_method, __mStack, obj);
        }
    }
}
