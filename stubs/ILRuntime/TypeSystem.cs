// Stand-in for the ILRuntime script runtime (ILRuntime.CLR.TypeSystem): the types an AppDomain knows.
// ILType is a type of the loaded hot-patch assembly, CLRType any other type; both wrap the
// System.Type and find methods by reflection (by name and parameter count, as ILRuntime's callers
// ask for them).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.CLR.TypeSystem
{
    public interface IType
    {
        string FullName { get; }

        string Name { get; }

        /// <summary>The CLR type (for a hot-patch type, the type loaded from its assembly).</summary>
        Type TypeForCLR { get; }

        Type ReflectionType { get; }

        IType BaseType { get; }

        AppDomain AppDomain { get; }

        bool IsValueType { get; }

        bool IsArray { get; }

        /// <summary>A method named name with paramCount parameters, searched from this type up its bases.</summary>
        IMethod GetMethod(string name, int paramCount, bool declaredOnly = false);

        /// <summary>The methods declared on this type.</summary>
        List<IMethod> GetMethods();

        /// <summary>The implementation of method that an object of this type runs (the most derived override).</summary>
        IMethod GetVirtualMethod(IMethod method);
    }

    /// <summary>Behaviour shared by ILType and CLRType: everything is answered from the System.Type.</summary>
    public abstract class TypeBase : IType
    {
        const BindingFlags DeclaredMembers = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance
            | BindingFlags.Static | BindingFlags.DeclaredOnly;

        readonly Type clrType;
        readonly AppDomain domain;
        List<IMethod> methods;

        protected TypeBase(Type clrType, AppDomain domain)
        {
            this.clrType = clrType;
            this.domain = domain;
        }

        public string FullName
        {
            get { return clrType.FullName ?? clrType.Name; }
        }

        public string Name
        {
            get { return clrType.Name; }
        }

        public Type TypeForCLR
        {
            get { return clrType; }
        }

        public Type ReflectionType
        {
            get { return clrType; }
        }

        public IType BaseType
        {
            get { return clrType.BaseType == null ? null : domain.GetType(clrType.BaseType); }
        }

        public AppDomain AppDomain
        {
            get { return domain; }
        }

        public bool IsValueType
        {
            get { return clrType.IsValueType; }
        }

        public bool IsArray
        {
            get { return clrType.IsArray; }
        }

        public IMethod GetMethod(string name, int paramCount, bool declaredOnly = false)
        {
            foreach (IMethod method in GetMethods())
            {
                if (method.Name == name && method.ParameterCount == paramCount)
                    return method;
            }
            if (declaredOnly)
                return null;
            IType baseType = BaseType;
            if (baseType != null)
                return baseType.GetMethod(name, paramCount);
            if (clrType.IsInterface)
            {
                foreach (Type parent in clrType.GetInterfaces())
                {
                    IMethod found = domain.GetType(parent).GetMethod(name, paramCount, true);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        public List<IMethod> GetMethods()
        {
            if (methods == null)
            {
                methods = clrType.GetMethods(DeclaredMembers)
                    .Select(m => domain.GetMethod(m))
                    .ToList();
            }
            return methods;
        }

        public IMethod GetVirtualMethod(IMethod method)
        {
            MethodInfo declared = method == null ? null : method.ReflectionMethod as MethodInfo;
            if (declared == null)
                return method;
            if (declared.IsStatic || !declared.IsVirtual)
                return method;
            MethodInfo root = declared.GetBaseDefinition();
            Type[] parameterTypes = declared.GetParameters().Select(p => p.ParameterType).ToArray();
            for (Type t = clrType; t != null; t = t.BaseType)
            {
                MethodInfo candidate = t.GetMethod(declared.Name, DeclaredMembers, null, parameterTypes, null);
                if (candidate != null && candidate.GetBaseDefinition() == root)
                    return domain.GetMethod(candidate);
            }
            if (declared.DeclaringType != null && declared.DeclaringType.IsInterface)
            {
                for (Type t = clrType; t != null; t = t.BaseType)
                {
                    if (!declared.DeclaringType.IsAssignableFrom(t) || t.IsInterface)
                        continue;
                    InterfaceMapping map = t.GetInterfaceMap(declared.DeclaringType);
                    int index = Array.IndexOf(map.InterfaceMethods, declared);
                    if (index >= 0)
                        return domain.GetMethod(map.TargetMethods[index]);
                }
            }
            return method;
        }

        public override string ToString()
        {
            return FullName;
        }
    }

    /// <summary>A type of the loaded hot-patch assembly.</summary>
    public class ILType : TypeBase
    {
        public ILType(Type clrType, AppDomain domain)
            : base(clrType, domain)
        {
        }

        /// <summary>
        /// A new object of this type. With callDefaultConstructor false the object is created without
        /// running any constructor (all fields at their default values).
        /// </summary>
        public ILTypeInstance Instantiate(bool callDefaultConstructor = true)
        {
            if (callDefaultConstructor)
                return new ILTypeInstance(this);
            object raw = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ReflectionType);
            return new ILTypeInstance(this, raw, true);
        }
    }

    /// <summary>A type of the host (the game, the engine, the base library).</summary>
    public class CLRType : TypeBase
    {
        public CLRType(Type clrType, AppDomain domain)
            : base(clrType, domain)
        {
        }
    }
}
