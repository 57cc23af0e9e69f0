// Stand-in for the ILRuntime script runtime (ILRuntime.CLR.Utils): the conversion the generated CLR
// bindings apply to every argument they take off the stack, from the form a slot holds it in to the
// parameter's CLR type.
using System;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        /// <summary>
        /// Turns obj into a value of type pt: a hot-patch object becomes its CLR object (the adaptor
        /// when pt wants that), an int from an inline slot becomes the bool, enum or smaller number pt
        /// names, a long, float or double becomes pt's number type, a delegate becomes pt's delegate
        /// type over the same method, and null becomes pt's default value when pt is a value type.
        /// </summary>
        public static object CheckCLRTypes(this Type pt, object obj)
        {
            if (pt == null)
                return obj;
            if (pt.IsByRef)
                pt = pt.GetElementType();
            if (obj == null)
            {
                if (pt.IsValueType && Nullable.GetUnderlyingType(pt) == null)
                    return Activator.CreateInstance(pt);
                return null;
            }
            if (obj is ILTypeInstance ins)
            {
                if (pt.IsInstanceOfType(ins.Instance))
                    return ins.Instance;
                return ins.CLRInstance;
            }
            if (obj is CrossBindingAdaptorType adaptor && !pt.IsInstanceOfType(obj) && adaptor.ILInstance != null
                && pt.IsInstanceOfType(adaptor.ILInstance.Instance))
            {
                return adaptor.ILInstance.Instance;
            }
            if (pt.IsInstanceOfType(obj))
                return obj;
            Type target = Nullable.GetUnderlyingType(pt) ?? pt;
            if (target.IsEnum)
            {
                if (obj is IConvertible)
                    return Enum.ToObject(target, ToInt64(obj));
                return obj;
            }
            if (target.IsPrimitive && obj is IConvertible)
                return ConvertPrimitive(target, obj);
            if (typeof(Delegate).IsAssignableFrom(target) && obj is Delegate d && target != typeof(Delegate)
                && target != typeof(MulticastDelegate))
            {
                return ConvertDelegate(target, d);
            }
            return obj;
        }

        static object ConvertPrimitive(Type target, object obj)
        {
            if (target == typeof(float))
                return Convert.ToSingle(obj);
            if (target == typeof(double))
                return Convert.ToDouble(obj);
            if (target == typeof(bool))
                return obj is bool ? obj : ToInt64(obj) == 1;
            long value = ToInt64(obj);
            unchecked
            {
                if (target == typeof(int))
                    return (int)value;
                if (target == typeof(uint))
                    return (uint)value;
                if (target == typeof(long))
                    return value;
                if (target == typeof(ulong))
                    return (ulong)value;
                if (target == typeof(short))
                    return (short)value;
                if (target == typeof(ushort))
                    return (ushort)value;
                if (target == typeof(byte))
                    return (byte)value;
                if (target == typeof(sbyte))
                    return (sbyte)value;
                if (target == typeof(char))
                    return (char)value;
                if (target == typeof(IntPtr))
                    return new IntPtr(value);
                if (target == typeof(UIntPtr))
                    return new UIntPtr((ulong)value);
            }
            return obj;
        }

        static long ToInt64(object obj)
        {
            switch (obj)
            {
                case ulong ul:
                    return unchecked((long)ul);
                case float f:
                    return (long)f;
                case double d:
                    return (long)d;
                case bool b:
                    return b ? 1 : 0;
                case char c:
                    return c;
                case Enum e:
                    return Convert.ToInt64(e);
                default:
                    return Convert.ToInt64(obj);
            }
        }

        static Delegate ConvertDelegate(Type target, Delegate source)
        {
            Delegate result = null;
            foreach (Delegate single in source.GetInvocationList())
            {
                Delegate converted = single.Target == null
                    ? Delegate.CreateDelegate(target, single.Method)
                    : Delegate.CreateDelegate(target, single.Target, single.Method);
                result = Delegate.Combine(result, converted);
            }
            return result;
        }
    }
}
