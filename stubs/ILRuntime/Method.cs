// Stand-in for the ILRuntime script runtime (ILRuntime.CLR.Method): methods as an AppDomain hands
// them out. ILMethod is a method of a type from the hot-patch assembly, CLRMethod one of a host type
// (and the method a generated binding handler is called for). Both wrap the reflected member, which
// AppDomain.Invoke runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Enviorment;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.CLR.Method
{
    public interface IMethod
    {
        string Name { get; }

        int ParameterCount { get; }

        bool IsStatic { get; }

        bool IsConstructor { get; }

        IType DeclearingType { get; }

        IType ReturnType { get; }

        List<IType> Parameters { get; }

        /// <summary>The reflected method or constructor.</summary>
        MethodBase ReflectionMethod { get; }
    }

    /// <summary>Behaviour shared by ILMethod and CLRMethod.</summary>
    public abstract class MethodBaseWrapper : IMethod
    {
        readonly MethodBase method;
        readonly AppDomain domain;
        readonly int parameterCount;
        List<IType> parameters;

        protected MethodBaseWrapper(MethodBase method, AppDomain domain)
        {
            this.method = method;
            this.domain = domain;
            parameterCount = method.GetParameters().Length;
        }

        public string Name
        {
            get { return method.Name; }
        }

        public int ParameterCount
        {
            get { return parameterCount; }
        }

        public bool IsStatic
        {
            get { return method.IsStatic; }
        }

        public bool IsConstructor
        {
            get { return method is ConstructorInfo; }
        }

        public IType DeclearingType
        {
            get { return domain.GetType(method.DeclaringType); }
        }

        public IType ReturnType
        {
            get
            {
                MethodInfo info = method as MethodInfo;
                return domain.GetType(info == null ? typeof(void) : info.ReturnType);
            }
        }

        public List<IType> Parameters
        {
            get
            {
                if (parameters == null)
                    parameters = method.GetParameters().Select(p => domain.GetType(p.ParameterType)).ToList();
                return parameters;
            }
        }

        public MethodBase ReflectionMethod
        {
            get { return method; }
        }

        protected AppDomain Domain
        {
            get { return domain; }
        }

        public override string ToString()
        {
            return method.DeclaringType + "::" + method;
        }
    }

    /// <summary>A method of a type from the hot-patch assembly.</summary>
    public class ILMethod : MethodBaseWrapper
    {
        public ILMethod(MethodBase method, AppDomain domain)
            : base(method, domain)
        {
        }

        public MethodInfo ReflectionMethodInfo
        {
            get { return ReflectionMethod as MethodInfo; }
        }

        public ConstructorInfo ReflectionConstructorInfo
        {
            get { return ReflectionMethod as ConstructorInfo; }
        }
    }

    /// <summary>A method of a host type.</summary>
    public class CLRMethod : MethodBaseWrapper
    {
        public CLRMethod(MethodBase method, AppDomain domain)
            : base(method, domain)
        {
        }

        public MethodInfo MethodInfo
        {
            get { return ReflectionMethod as MethodInfo; }
        }

        public ConstructorInfo ConstructorInfo
        {
            get { return ReflectionMethod as ConstructorInfo; }
        }

        /// <summary>The handler registered for this method with RegisterCLRMethodRedirection, if any.</summary>
        public CLRRedirectionDelegate Redirection
        {
            get
            {
                CLRRedirectionDelegate handler;
                Domain.RedirectMap.TryGetValue(ReflectionMethod, out handler);
                return handler;
            }
        }
    }
}
