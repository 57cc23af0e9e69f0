/*
 * Looks up static System.Convert overloads by name and exact parameter list and registers each one
 * with the AppDomain together with a handler, so interpreted calls to that overload are redirected
 * to the handler. The same three locals are reused for every pair, and each lookup stands alone,
 * so pairs can be added, removed or reordered without touching the others. A handler is tied to
 * one MethodBase, so two overloads with the same name, such as ToString(string) and
 * ToString(string, IFormatProvider), each need their own lookup and handler.
 */
using System;
using System.Reflection;

using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class System_Convert_Binding
    {
        /// <summary>
        /// Registers the Convert overloads that this binding has handlers for. Each lookup names the
        /// exact parameter types of one static overload, so every handler is tied to the overload
        /// whose stack layout it reads.
        /// </summary>
        public static void Register(AppDomain app)
        {
            // Instance is included although Convert has only static members; DeclaredOnly limits
            // the search to members declared on Convert, so members it inherits from object are
            // not searched.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(System.Convert);

            args = new Type[]{typeof(System.Int16), typeof(System.IFormatProvider)};
            // With an explicit Type[], GetMethod matches the parameter list exactly, using the
            // default binder (null) and no modifiers; ToString(short, IFormatProvider) is found,
            // not ToString(int, IFormatProvider).
            method = type.GetMethod("ToString", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToString_240);

            args = new Type[]{typeof(System.String)};
            method = type.GetMethod("ToString", flag, null, args, null);
            // Convert.ToString(string) returns its argument unchanged.
            app.RegisterCLRMethodRedirection(method, ToString_241);

            args = new Type[]{typeof(System.String), typeof(System.IFormatProvider)};
            method = type.GetMethod("ToString", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToString_242);

            args = new Type[]{typeof(System.UInt32)};
            method = type.GetMethod("ToString", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToString_243);

            args = new Type[]{typeof(System.UInt32), typeof(System.IFormatProvider)};
            method = type.GetMethod("ToString", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToString_244);

            args = new Type[]{typeof(System.UInt16)};
            method = type.GetMethod("ToString", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToString_247);

            args = new Type[]{typeof(System.UInt16), typeof(System.IFormatProvider)};
            method = type.GetMethod("ToString", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToString_248);

            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // ToUInt16(bool) yields 1 for true and 0 for false.
            app.RegisterCLRMethodRedirection(method, ToUInt16_249);

            args = new Type[]{typeof(System.Byte)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt16_250);

            args = new Type[]{typeof(System.Char)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // A char converts to its UTF-16 code unit, so 'A' gives 65.
            app.RegisterCLRMethodRedirection(method, ToUInt16_251);

            args = new Type[]{typeof(System.DateTime)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // Convert.ToUInt16(DateTime) itself throws InvalidCastException for every value.
            app.RegisterCLRMethodRedirection(method, ToUInt16_252);

            args = new Type[]{typeof(System.Decimal)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // Decimal rounds to the nearest integer with ties to even, so 2.5m gives 2 and 3.5m
            // gives 4; a value that rounds outside 0..65535 throws OverflowException.
            app.RegisterCLRMethodRedirection(method, ToUInt16_253);

            args = new Type[]{typeof(System.Int32)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // An int outside 0..65535 throws OverflowException: 65535 passes and 70000 fails.
            app.RegisterCLRMethodRedirection(method, ToUInt16_256);

            args = new Type[]{typeof(System.SByte)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // Any negative sbyte, such as -1, throws OverflowException.
            app.RegisterCLRMethodRedirection(method, ToUInt16_258);

            args = new Type[]{typeof(System.Int16)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt16_259);

            args = new Type[]{typeof(System.String)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // A null string gives 0 and "12" gives 12; text that does not parse throws
            // FormatException.
            app.RegisterCLRMethodRedirection(method, ToUInt16_260);

            args = new Type[]{typeof(System.String), typeof(System.IFormatProvider)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt16_261);

            args = new Type[]{typeof(System.String), typeof(System.Int32)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // The int is the base and must be 2, 8, 10 or 16: ToUInt16("ff", 16) gives 255 and
            // ToUInt16("777", 8) gives 7*64 + 7*8 + 7 = 511.
            app.RegisterCLRMethodRedirection(method, ToUInt16_262);

            args = new Type[]{typeof(System.UInt32)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt16_263);

            args = new Type[]{typeof(System.UInt16)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt16_265);

            args = new Type[]{typeof(System.Object)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            // A null object gives 0; any other value must implement IConvertible.
            app.RegisterCLRMethodRedirection(method, ToUInt16_266);

            args = new Type[]{typeof(System.Object), typeof(System.IFormatProvider)};
            method = type.GetMethod("ToUInt16", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt16_267);

            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("ToUInt32", flag, null, args, null);
            // The ToUInt32 lookups repeat the ToUInt16 argument types, now with a range of
            // 0..4294967295.
            app.RegisterCLRMethodRedirection(method, ToUInt32_268);

            args = new Type[]{typeof(System.Byte)};
            method = type.GetMethod("ToUInt32", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt32_269);

            args = new Type[]{typeof(System.Char)};
            method = type.GetMethod("ToUInt32", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt32_270);

            args = new Type[]{typeof(System.DateTime)};
            method = type.GetMethod("ToUInt32", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt32_271);

            args = new Type[]{typeof(System.Decimal)};
            method = type.GetMethod("ToUInt32", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt32_272);

            args = new Type[]{typeof(System.Int32)};
            method = type.GetMethod("ToUInt32", flag, null, args, null);
            // As with ToUInt16, a negative int such as -1 throws OverflowException.
            app.RegisterCLRMethodRedirection(method, ToUInt32_275);

            args = new Type[]{typeof(System.SByte)};
            method = type.GetMethod("ToUInt32", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt32_277);

            args = new Type[]{typeof(System.Int16)};
            method = type.GetMethod("ToUInt32", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToUInt32_278);
        }
    }
}
