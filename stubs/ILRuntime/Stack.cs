// Stand-in for the ILRuntime script runtime (ILRuntime.Runtime.Stack): the evaluation stack that the
// generated CLR bindings read their arguments from and write their results to. A slot holds an int,
// long, float or double inline, or an index into the managed stack (a list of objects) for anything
// else; nothing interprets IL here, the slots only carry values between a caller and a handler.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Stack
{
    /// <summary>What a stack slot holds.</summary>
    public enum ObjectTypes
    {
        Null = 0,
        Integer = 1,
        Long = 2,
        Float = 3,
        Double = 4,
        /// <summary>Value is an index into the managed stack.</summary>
        Object = 5,
        /// <summary>Value and ValueLow together hold the address of another slot (a ref/out argument).</summary>
        StackObjectReference = 6
    }

    /// <summary>
    /// One slot of the evaluation stack. Value and ValueLow are adjacent, so a long, a double or a
    /// slot address is stored across both by writing through the address of Value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        /// <summary>The value in the slot as a CLR object (boxed when it is held inline).</summary>
        public static object ToObject(StackObject* esp, AppDomain appdomain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Integer:
                    return esp->Value;
                case ObjectTypes.Long:
                    return *(long*)&esp->Value;
                case ObjectTypes.Float:
                    return *(float*)&esp->Value;
                case ObjectTypes.Double:
                    return *(double*)&esp->Value;
                case ObjectTypes.Object:
                    return mStack[esp->Value];
                case ObjectTypes.StackObjectReference:
                    return ToObject(*(StackObject**)&esp->Value, appdomain, mStack);
                default:
                    return null;
            }
        }
    }
}
