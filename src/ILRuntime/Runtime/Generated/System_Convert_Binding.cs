/*
 * Implements interpreter-side bindings that let scripted code call System.Convert's ToString,
 * ToUInt16 and ToUInt32 overloads directly on the host runtime. Each static method receives the
 * interpreter, the evaluation stack top __esp and the managed object list __mStack. It pulls its
 * arguments off the stack, with the last argument at __esp - 1, calls the matching Convert
 * overload, and writes the result into the slot of the first argument. Strings, format providers,
 * objects, DateTime and Decimal come through StackObject.ToObject and CheckCLRTypes and their
 * slots are released with Free, while small integral values and booleans are read straight from
 * the slot's Value field. String results go through PushObject, and numeric results are stored as
 * ObjectTypes.Integer with the slot just above them returned.
 */
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using System;
using System.Collections.Generic;

using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class System_Convert_Binding
    {
        /// <summary>
        /// Binds Convert.ToString(short, IFormatProvider); the two arguments occupy __esp - 2 and
        /// __esp - 1, so the string result ends up where the short was.
        /// </summary>
        static StackObject* ToString_240(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result slot is the lowest argument slot: two arguments go in and one result
            // comes out, so the stack shrinks by one slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);


            // The provider was pushed last and so sits in the top slot. ToObject fetches the
            // reference through __mStack and CheckCLRTypes casts it to IFormatProvider, after
            // which the slot is released.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.IFormatProvider provider = (System.IFormatProvider)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IFormatProvider), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // A short is held in the slot's 32-bit Value field, so the cast keeps its low 16 bits;
            // -5 stays -5 and formats as "-5" under an invariant provider. Primitive slots are
            // read in place and not freed.
            System.Int16 value = (System.Int16)ptr_of_this_method->Value;
            var result_of_this_method_1 = System.Convert.ToString(value, provider);  //Invoke method here

            // PushObject places the string into the result slot by way of the managed object list
            // and hands back the new stack top to the interpreter.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method_1);
        }

        /// <summary>
        /// Binds Convert.ToString(string), which returns its argument unchanged; the single
        /// argument slot at __esp - 1 doubles as the result slot.
        /// </summary>
        static StackObject* ToString_241(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            string value = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(string), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The argument slot is released before PushObject reuses that same slot for the
            // returned string.
            __intp.Free(ptr_of_this_method);
            var result_of_this_method_0 = System.Convert.ToString(value);  //Invoke method here

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method_0);
        }

        /// <summary>
        /// Binds Convert.ToString(string, IFormatProvider); both reference arguments are fetched
        /// from __mStack, and each slot is freed before the result is written into the lower one.
        /// </summary>
        static StackObject* ToString_242(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);


            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.IFormatProvider provider = (System.IFormatProvider)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IFormatProvider), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The string sits beneath the provider, so it is read second, after the provider slot
            // has already been released.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            string value = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(string), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);
            var result_of_this_method_1 = System.Convert.ToString(value, provider);  //Invoke method here

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method_1);
        }

        /// <summary>
        /// Binds Convert.ToString(uint), which uses the default formatting of the library; the one
        /// argument slot becomes the result slot.
        /// </summary>
        static StackObject* ToString_243(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            // The uint is stored in the signed Value field, so the cast reinterprets the bits. A
            // slot holding -1 becomes 4294967295 and prints as "4294967295".
            System.UInt32 value = (uint)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method_0 = System.Convert.ToString(value);  //Invoke method here

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method_0);
        }

        /// <summary>
        /// Binds Convert.ToString(uint, IFormatProvider); the provider at the top slot is read and
        /// freed first, then the uint beneath it.
        /// </summary>
        static StackObject* ToString_244(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);


            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.IFormatProvider provider = (System.IFormatProvider)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IFormatProvider), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // Same bit reinterpretation as the single-argument form: a negative Value is read as a
            // large unsigned number before formatting.
            System.UInt32 value = (uint)ptr_of_this_method->Value;
            var result_of_this_method_1 = System.Convert.ToString(value, provider);  //Invoke method here

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method_1);
        }

        /// <summary>
        /// Binds Convert.ToString(ushort); the value is read in place and the resulting string
        /// replaces it.
        /// </summary>
        static StackObject* ToString_247(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            // (ushort) keeps the low 16 bits of Value, so 65535 prints as "65535", and a Value of
            // 65536 would print as "0".
            System.UInt16 value = (ushort)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method_0 = System.Convert.ToString(value);  //Invoke method here

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method_0);
        }

        /// <summary>
        /// Binds Convert.ToString(ushort, IFormatProvider); the provider slot is freed, the ushort
        /// is read from the lower slot, and the string goes into that lower slot.
        /// </summary>
        static StackObject* ToString_248(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);


            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.IFormatProvider provider = (System.IFormatProvider)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IFormatProvider), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.UInt16 value = (ushort)ptr_of_this_method->Value;
            var result_of_this_method_1 = System.Convert.ToString(value, provider);  //Invoke method here

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method_1);
        }

        /// <summary>
        /// Binds Convert.ToUInt16(bool). Numeric results are written into the result slot directly
        /// rather than pushed as objects.
        /// </summary>
        static StackObject* ToUInt16_249(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            // A boolean counts as true only when Value equals exactly 1; any other number,
            // including 2, reads as false. True then converts to 1 and false to 0.
            System.Boolean value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            // The ushort result is widened into the int Value and tagged Integer. Returning __ret
            // + 1 leaves the stack top just above the result.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(byte); every byte fits, so 200 gives 200 and no overflow is
        /// possible.
        /// </summary>
        static StackObject* ToUInt16_250(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            // (byte) keeps only the low 8 bits of Value, so a slot holding 256 reads as 0.
            System.Byte value = (byte)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(char), which returns the UTF-16 code unit, so 'A' gives 65; every
        /// char fits in a ushort.
        /// </summary>
        static StackObject* ToUInt16_251(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.Char value = (char)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(DateTime); the DateTime arrives as an object through __mStack and
        /// is unboxed via ToObject and CheckCLRTypes, and its slot is freed before the call.
        /// </summary>
        static StackObject* ToUInt16_252(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.DateTime value = (System.DateTime)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.DateTime), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(decimal), which rounds to the nearest integer with ties to even,
        /// so 2.5 gives 2 and 3.5 gives 4. A rounded value outside 0..65535 throws
        /// OverflowException, which leaves the binding before the result slot is written.
        /// </summary>
        static StackObject* ToUInt16_253(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Decimal value = (System.Decimal)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Decimal), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(int). Convert checks the range 0..65535, so 70000 or -1 throws
        /// OverflowException instead of wrapping, while 300 gives 300.
        /// </summary>
        static StackObject* ToUInt16_256(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.Int32 value = ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(sbyte); (sbyte) takes the low 8 bits of Value and Convert then
        /// rejects negatives, so -1 throws OverflowException while 100 gives 100.
        /// </summary>
        static StackObject* ToUInt16_258(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.SByte value = (sbyte)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(short); (short) keeps the low 16 bits, so a slot holding 65535
        /// reads as -1 and throws OverflowException, while 42 gives 42.
        /// </summary>
        static StackObject* ToUInt16_259(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.Int16 value = (short)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(string), which parses with the current culture. A null string
        /// yields 0, text outside 0..65535 throws OverflowException, and non-numeric text throws
        /// FormatException.
        /// </summary>
        static StackObject* ToUInt16_260(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.String value = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(string, IFormatProvider); the provider at the top slot controls
        /// parsing and is freed first, then the string beneath it, e.g. "1234" gives 1234.
        /// </summary>
        static StackObject* ToUInt16_261(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.IFormatProvider provider = (System.IFormatProvider)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IFormatProvider), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String value = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = System.Convert.ToUInt16(value, provider);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(string, int fromBase); fromBase must be 2, 8, 10 or 16, so "ff"
        /// in base 16 gives 255 and "1010" in base 2 gives 10.
        /// </summary>
        static StackObject* ToUInt16_262(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            // fromBase is a plain int read from the top slot and is not freed; only the string
            // slot beneath it goes through ToObject and Free.
            System.Int32 fromBase = ILIntepreter.Minus(__esp, 1)->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String value = (string)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method_1 = System.Convert.ToUInt16(value, fromBase);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method_1;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(uint); the bits are reinterpreted as uint first, so a Value of -1
        /// becomes 4294967295 and throws OverflowException, while 65535 converts to 65535.
        /// </summary>
        static StackObject* ToUInt16_263(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.UInt32 value = (uint)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(ushort); the cast already bounds the value to 0..65535, so the
        /// conversion cannot overflow.
        /// </summary>
        static StackObject* ToUInt16_265(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.UInt16 value = (ushort)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(object), which returns 0 for null and otherwise goes through the
        /// object's IConvertible implementation, throwing InvalidCastException if it has none.
        /// </summary>
        static StackObject* ToUInt16_266(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Object value = (object)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Object), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = System.Convert.ToUInt16(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt16(object, IFormatProvider); the provider is read and freed from the
        /// top slot, then the object beneath it, and the provider is passed to the object's
        /// conversion.
        /// </summary>
        static StackObject* ToUInt16_267(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.IFormatProvider provider = (System.IFormatProvider)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IFormatProvider), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Object value = (object)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Object), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method_1 = System.Convert.ToUInt16(value, provider);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method_1;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt32(bool), so true gives 1 and false gives 0. As with ToUInt16, the
        /// result is stored in an Integer slot, but it needs an explicit cast back to int.
        /// </summary>
        static StackObject* ToUInt32_268(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.Boolean value = ILIntepreter.Minus(__esp, 1)->Value == 1;
            var result_of_this_method = System.Convert.ToUInt32(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            // The (int) cast stores the uint bit pattern in the signed Value field. Results up to
            // 2147483647 look unchanged, while 4294967295 is stored as -1, which the (uint) reads
            // in the ToString and ToUInt16 bindings turn back.
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt32(byte); any byte fits, so 255 gives 255.
        /// </summary>
        static StackObject* ToUInt32_269(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.Byte value = (byte)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt32(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt32(char), returning the code unit, so 'z' gives 122.
        /// </summary>
        static StackObject* ToUInt32_270(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.Char value = (char)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt32(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt32(DateTime); the value comes from __mStack through ToObject and
        /// CheckCLRTypes, and its slot is freed before the call.
        /// </summary>
        static StackObject* ToUInt32_271(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.DateTime value = (System.DateTime)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.DateTime), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = System.Convert.ToUInt32(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt32(decimal), which also rounds half to even, so 4.5 gives 4 and 5.5
        /// gives 6. A value that is still negative after rounding throws OverflowException.
        /// </summary>
        static StackObject* ToUInt32_272(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Decimal value = (System.Decimal)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Decimal), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = System.Convert.ToUInt32(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt32(int); negative ints throw OverflowException, and 2147483647
        /// converts and is stored back as the same bits.
        /// </summary>
        static StackObject* ToUInt32_275(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.Int32 value = ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt32(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt32(sbyte); the low 8 bits of Value are taken as signed, so a slot
        /// holding 255 reads as -1 and throws OverflowException.
        /// </summary>
        static StackObject* ToUInt32_277(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.SByte value = (sbyte)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt32(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Binds Convert.ToUInt32(short); (short) keeps the low 16 bits, so 65535 in the slot reads
        /// as -1 and throws OverflowException, while 1000 gives 1000.
        /// </summary>
        static StackObject* ToUInt32_278(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            AppDomain __domain = __intp.AppDomain;

            System.Int16 value = (short)ILIntepreter.Minus(__esp, 1)->Value;
            var result_of_this_method = System.Convert.ToUInt32(value);  //Invoke method here

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }
    }
}
