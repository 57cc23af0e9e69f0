// Stand-in for the ILRuntime script runtime (ILRuntime.Runtime.Intepreter): the interpreter is not
// rebuilt, since the hot-patch assembly runs on the CLR. ILIntepreter keeps only what the generated
// CLR bindings call on it (its AppDomain, its stack, pushing, reading and freeing slots), so that a
// binding handler works when it is handed a stack of slots. ILTypeInstance is an object of a type
// from the hot-patch assembly: a real CLR object of that type, plus the CLR-side object (the
// cross-binding adaptor) that stands for it towards the engine.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Stack;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Intepreter
{
    public unsafe class ILIntepreter
    {
        readonly AppDomain domain;
        /// <summary>The objects that Object slots point into.</summary>
        readonly List<object> managedStack = new List<object>();

        public ILIntepreter(AppDomain domain)
        {
            this.domain = domain;
        }

        public AppDomain AppDomain
        {
            get { return domain; }
        }

        /// <summary>The slot b places below a.</summary>
        public static StackObject* Minus(StackObject* a, int b)
        {
            return a - b;
        }

        /// <summary>
        /// Writes obj to the slot esp and returns the slot above it. Numbers, bools and chars are held
        /// inline unless isBox is set; anything else (enums, structs, objects) goes to the managed
        /// stack and the slot keeps its index.
        /// </summary>
        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj, bool isBox = false)
        {
            if (obj == null)
                return PushNull(esp);
            if (!isBox)
            {
                switch (obj)
                {
                    case int i:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = i;
                        return esp + 1;
                    case bool b:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = b ? 1 : 0;
                        return esp + 1;
                    case short s:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = s;
                        return esp + 1;
                    case ushort us:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = us;
                        return esp + 1;
                    case byte by:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = by;
                        return esp + 1;
                    case sbyte sb:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = sb;
                        return esp + 1;
                    case char c:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = c;
                        return esp + 1;
                    case uint ui:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = unchecked((int)ui);
                        return esp + 1;
                    case long l:
                        esp->ObjectType = ObjectTypes.Long;
                        *(long*)&esp->Value = l;
                        return esp + 1;
                    case ulong ul:
                        esp->ObjectType = ObjectTypes.Long;
                        *(ulong*)&esp->Value = ul;
                        return esp + 1;
                    case float f:
                        esp->ObjectType = ObjectTypes.Float;
                        *(float*)&esp->Value = f;
                        return esp + 1;
                    case double d:
                        esp->ObjectType = ObjectTypes.Double;
                        *(double*)&esp->Value = d;
                        return esp + 1;
                }
            }
            esp->ObjectType = ObjectTypes.Object;
            esp->Value = mStack.Count;
            esp->ValueLow = 0;
            mStack.Add(obj);
            return esp + 1;
        }

        public static StackObject* PushNull(StackObject* esp)
        {
            esp->ObjectType = ObjectTypes.Null;
            esp->Value = -1;
            esp->ValueLow = 0;
            return esp + 1;
        }

        /// <summary>The slot a reference slot points to; any other slot is its own target.</summary>
        public static StackObject* ResolveReference(StackObject* esp)
        {
            if (esp->ObjectType == ObjectTypes.StackObjectReference)
                return *(StackObject**)&esp->Value;
            return esp;
        }

        /// <summary>
        /// Empties a slot once its value has been read. An Object slot gives its managed-stack entry
        /// back: the entry is removed when it is the last one (arguments are freed from the top
        /// down), otherwise it is cleared.
        /// </summary>
        public void Free(StackObject* esp)
        {
            if (esp->ObjectType == ObjectTypes.Object)
            {
                int index = esp->Value;
                if (index == managedStack.Count - 1)
                    managedStack.RemoveAt(index);
                else if (index >= 0 && index < managedStack.Count)
                    managedStack[index] = null;
            }
            esp->ObjectType = ObjectTypes.Null;
            esp->Value = -1;
            esp->ValueLow = 0;
        }
    }

    /// <summary>
    /// An object of a type loaded from the hot-patch assembly. Instance is the CLR object of that
    /// type, on which its methods run; CLRInstance is the object that stands for it on the CLR side
    /// (the cross-binding adaptor when there is one, otherwise Instance itself).
    /// </summary>
    public class ILTypeInstance
    {
        static readonly MethodInfo attachComponent = typeof(UnityEngine.Component).GetMethod(
            "Attach", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(UnityEngine.GameObject) }, null);

        readonly ILType type;
        readonly object instance;
        object clrInstance;

        /// <summary>
        /// Creates the object with its type's parameterless constructor. With initializeCLRInstance the
        /// adaptor registered for a base type of it (if any) creates the CLR-side object too;
        /// otherwise the caller sets CLRInstance.
        /// </summary>
        public ILTypeInstance(ILType type, bool initializeCLRInstance = true)
            : this(type, Create(type.ReflectionType), initializeCLRInstance)
        {
        }

        internal ILTypeInstance(ILType type, object instance, bool initializeCLRInstance)
        {
            this.type = type;
            this.instance = instance;
            if (initializeCLRInstance)
            {
                CrossBindingAdaptor adaptor = type.AppDomain.FindAdaptor(type.ReflectionType);
                if (adaptor != null)
                    CLRInstance = adaptor.CreateCLRInstance(type.AppDomain, this);
            }
        }

        public ILType Type
        {
            get { return type; }
        }

        public AppDomain AppDomain
        {
            get { return type.AppDomain; }
        }

        /// <summary>The CLR object of the script type.</summary>
        public object Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The CLR-side object: the adaptor once one is set, else the script object itself. When the
        /// script type is an engine component and the adaptor is one too, the script object is
        /// bound to the adaptor's GameObject (it is not added to it, so the engine's lifecycle calls
        /// reach it only through the adaptor), and gameObject, transform and GetComponent work in it.
        /// </summary>
        public object CLRInstance
        {
            get { return clrInstance ?? instance; }
            set
            {
                clrInstance = value;
                if (value is UnityEngine.Component host && instance is UnityEngine.Component script
                    && !ReferenceEquals(host, script) && attachComponent != null)
                {
                    attachComponent.Invoke(script, new object[] { host.gameObject });
                }
            }
        }

        public override string ToString()
        {
            return instance == null ? type.FullName : instance.ToString();
        }

        static object Create(Type clrType)
        {
            if (clrType.IsAbstract || clrType.IsInterface || clrType.ContainsGenericParameters)
                throw new MissingMethodException("Cannot create an instance of " + clrType.FullName + ".");
            ConstructorInfo ctor = clrType.GetConstructor(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (ctor == null)
                return clrType.IsValueType ? Activator.CreateInstance(clrType) : RuntimeHelpers.GetUninitializedObject(clrType);
            try
            {
                return ctor.Invoke(null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
