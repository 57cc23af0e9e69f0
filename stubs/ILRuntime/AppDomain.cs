// Stand-in for the ILRuntime script runtime (ILRuntime.Runtime.Enviorment): the interpreter is not
// rebuilt. AppDomain loads a hot-patch assembly with Assembly.Load and runs its types on the CLR:
// LoadedTypes lists them, Instantiate creates their objects, Invoke runs their methods by
// reflection. What a host registers for the interpreter (CLR method redirections and the generated
// binding handlers, field accessors, instance and array factories, cross-binding adaptors) is kept
// in collections that can be read back; nothing interprets them, and every member without a
// registration simply runs by reflection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    /// <summary>A handler that runs a CLR method for the interpreter, its arguments and result on the stack.</summary>
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);

    /// <summary>Reads a field of target (null for a static field).</summary>
    public delegate object CLRFieldGetterDelegate(ref object target);

    /// <summary>Writes value to a field of target (null for a static field).</summary>
    public delegate void CLRFieldSetterDelegate(ref object target, object value);

    public delegate object CLRCreateDefaultInstanceDelegate();

    public delegate object CLRCreateArrayInstanceDelegate(int size);

    /// <summary>The host side of a cross-binding adaptor: lets hot-patch types derive from a host type.</summary>
    public interface CrossBindingAdaptorType
    {
        ILTypeInstance ILInstance { get; }
    }

    /// <summary>
    /// Declares that hot-patch types may derive from BaseCLRType; CreateCLRInstance builds the host
    /// object (of AdaptorType) that stands for such an object on the CLR side.
    /// </summary>
    public abstract class CrossBindingAdaptor
    {
        public abstract Type BaseCLRType { get; }

        /// <summary>Further base types (interfaces) this adaptor covers; none by default.</summary>
        public virtual Type[] BaseCLRTypes
        {
            get { return null; }
        }

        public abstract Type AdaptorType { get; }

        public abstract object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance);
    }

    /// <summary>
    /// A script domain: the loaded hot-patch assemblies, their types and the host's registrations.
    /// </summary>
    public class AppDomain : IDisposable
    {
        readonly Dictionary<string, IType> loadedTypes = new Dictionary<string, IType>();
        readonly Dictionary<Type, IType> typesByClrType = new Dictionary<Type, IType>();
        readonly Dictionary<MethodBase, IMethod> methods = new Dictionary<MethodBase, IMethod>();
        readonly List<Assembly> loadedAssemblies = new List<Assembly>();
        readonly Dictionary<MethodBase, CLRRedirectionDelegate> redirectMap = new Dictionary<MethodBase, CLRRedirectionDelegate>();
        readonly Dictionary<FieldInfo, CLRFieldGetterDelegate> fieldGetters = new Dictionary<FieldInfo, CLRFieldGetterDelegate>();
        readonly Dictionary<FieldInfo, CLRFieldSetterDelegate> fieldSetters = new Dictionary<FieldInfo, CLRFieldSetterDelegate>();
        readonly Dictionary<Type, CLRCreateDefaultInstanceDelegate> defaultInstanceCreators = new Dictionary<Type, CLRCreateDefaultInstanceDelegate>();
        readonly Dictionary<Type, CLRCreateArrayInstanceDelegate> arrayInstanceCreators = new Dictionary<Type, CLRCreateArrayInstanceDelegate>();
        readonly Dictionary<Type, CrossBindingAdaptor> crossAdaptors = new Dictionary<Type, CrossBindingAdaptor>();

        /// <summary>The types of the loaded hot-patch assemblies by full name (nested types as Outer/Inner too).</summary>
        public Dictionary<string, IType> LoadedTypes
        {
            get { return loadedTypes; }
        }

        public IType ObjectType
        {
            get { return GetType(typeof(object)); }
        }

        public Dictionary<MethodBase, CLRRedirectionDelegate> RedirectMap
        {
            get { return redirectMap; }
        }

        public Dictionary<FieldInfo, CLRFieldGetterDelegate> FieldGetterMap
        {
            get { return fieldGetters; }
        }

        public Dictionary<FieldInfo, CLRFieldSetterDelegate> FieldSetterMap
        {
            get { return fieldSetters; }
        }

        public Dictionary<Type, CLRCreateDefaultInstanceDelegate> CreateDefaultInstanceMap
        {
            get { return defaultInstanceCreators; }
        }

        public Dictionary<Type, CLRCreateArrayInstanceDelegate> CreateArrayInstanceMap
        {
            get { return arrayInstanceCreators; }
        }

        public Dictionary<Type, CrossBindingAdaptor> CrossBindingAdaptors
        {
            get { return crossAdaptors; }
        }

        /// <summary>Loads a hot-patch assembly from its bytes and adds its types to LoadedTypes.</summary>
        public void LoadAssembly(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            AddAssembly(Assembly.Load(ReadAll(stream)));
        }

        void AddAssembly(Assembly assembly)
        {
            if (loadedAssemblies.Contains(assembly))
                return;
            loadedAssemblies.Add(assembly);
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            foreach (Type type in types)
            {
                ILType ilType = new ILType(type, this);
                typesByClrType[type] = ilType;
                string name = type.FullName ?? type.Name;
                loadedTypes[name] = ilType;
                if (type.IsNested)
                    loadedTypes[name.Replace('+', '/')] = ilType;
            }
        }

        /// <summary>A type by full name: one of LoadedTypes first, else a host type of any loaded assembly.</summary>
        public IType GetType(string fullname)
        {
            if (string.IsNullOrEmpty(fullname))
                return null;
            IType found;
            if (loadedTypes.TryGetValue(fullname, out found))
                return found;
            string clrName = fullname.Replace('/', '+');
            if (loadedTypes.TryGetValue(clrName, out found))
                return found;
            Type type = Type.GetType(clrName, false);
            if (type == null)
            {
                foreach (Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(clrName, false);
                    if (type != null)
                        break;
                }
            }
            return type == null ? null : GetType(type);
        }

        /// <summary>The IType of a CLR type: an ILType for a type of a loaded hot-patch assembly.</summary>
        public IType GetType(Type type)
        {
            if (type == null)
                return null;
            IType found;
            if (!typesByClrType.TryGetValue(type, out found))
            {
                found = loadedAssemblies.Contains(type.Assembly) ? new ILType(type, this) : new CLRType(type, this);
                typesByClrType[type] = found;
            }
            return found;
        }

        /// <summary>The IMethod of a reflected method: an ILMethod when it is declared in a hot-patch type.</summary>
        public IMethod GetMethod(MethodBase method)
        {
            if (method == null)
                return null;
            IMethod found;
            if (!methods.TryGetValue(method, out found))
            {
                if (method.DeclaringType != null && loadedAssemblies.Contains(method.DeclaringType.Assembly))
                    found = new ILMethod(method, this);
                else
                    found = new CLRMethod(method, this);
                methods[method] = found;
            }
            return found;
        }

        /// <summary>A new object of a hot-patch type, made with the constructor that takes args.</summary>
        public ILTypeInstance Instantiate(string type, object[] args = null)
        {
            ILType ilType = GetType(type) as ILType;
            if (ilType == null)
                return null;
            if (args == null || args.Length == 0)
                return ilType.Instantiate();
            ConstructorInfo ctor = FindConstructor(ilType.ReflectionType, args);
            if (ctor == null)
                throw new MissingMethodException("No constructor of " + ilType.FullName + " takes " + args.Length + " arguments.");
            object instance = Call(ctor, null, ConvertArguments(ctor, args));
            return new ILTypeInstance(ilType, instance, true);
        }

        /// <summary>
        /// A new object of a hot-patch type as a T: the ILTypeInstance itself, else its CLR-side
        /// object (the adaptor) or the object of the script type, whichever is a T.
        /// </summary>
        public T Instantiate<T>(string type, object[] args = null)
        {
            ILTypeInstance instance = Instantiate(type, args);
            if (instance == null)
                return default(T);
            if (instance is T same)
                return same;
            if (instance.CLRInstance is T clr)
                return clr;
            return (T)instance.Instance;
        }

        /// <summary>Runs a method of a type named by full name, found by name and argument count.</summary>
        public object Invoke(string type, string method, object instance, params object[] p)
        {
            IType t = GetType(type);
            if (t == null)
                return null;
            IMethod m = t.GetMethod(method, p != null ? p.Length : 0);
            if (m == null)
                return null;
            return Invoke(m, instance, p);
        }

        /// <summary>
        /// Runs m by reflection on instance (an ILTypeInstance, an adaptor or a CLR object; ignored for
        /// a static method); hot-patch objects among the arguments are passed as their CLR objects.
        /// An exception thrown by the method reaches the caller as it was thrown.
        /// </summary>
        public object Invoke(IMethod m, object instance, params object[] p)
        {
            if (m == null)
                throw new ArgumentNullException("m");
            MethodBase method = m.ReflectionMethod;
            object[] args = ConvertArguments(method, p);
            if (method is ConstructorInfo ctor)
            {
                if (instance == null || ctor.IsStatic)
                    return Call(ctor, null, args);
                return Call(ctor, ResolveTarget(instance, ctor.DeclaringType), args);
            }
            object target = method.IsStatic ? null : ResolveTarget(instance, method.DeclaringType);
            return Call(method, target, args);
        }

        public void RegisterCrossBindingAdaptor(CrossBindingAdaptor adaptor)
        {
            if (adaptor == null)
                throw new ArgumentNullException("adaptor");
            if (adaptor.BaseCLRType != null)
                crossAdaptors[adaptor.BaseCLRType] = adaptor;
            if (adaptor.BaseCLRTypes != null)
            {
                foreach (Type type in adaptor.BaseCLRTypes)
                {
                    if (type != null)
                        crossAdaptors[type] = adaptor;
                }
            }
        }

        /// <summary>Records the handler for a CLR method; a null method (a lookup that found nothing) is skipped.</summary>
        public void RegisterCLRMethodRedirection(MethodBase mi, CLRRedirectionDelegate func)
        {
            if (mi == null || func == null)
                return;
            redirectMap[mi] = func;
        }

        public void RegisterCLRFieldGetter(FieldInfo f, CLRFieldGetterDelegate getter)
        {
            if (f == null || getter == null)
                return;
            fieldGetters[f] = getter;
        }

        public void RegisterCLRFieldSetter(FieldInfo f, CLRFieldSetterDelegate setter)
        {
            if (f == null || setter == null)
                return;
            fieldSetters[f] = setter;
        }

        public void RegisterCLRCreateDefaultInstance(Type t, CLRCreateDefaultInstanceDelegate createDefaultInstance)
        {
            if (t == null || createDefaultInstance == null)
                return;
            defaultInstanceCreators[t] = createDefaultInstance;
        }

        public void RegisterCLRCreateArrayInstance(Type t, CLRCreateArrayInstanceDelegate createArray)
        {
            if (t == null || createArray == null)
                return;
            arrayInstanceCreators[t] = createArray;
        }

        /// <summary>The adaptor registered for the nearest base type (or interface) of type, if any.</summary>
        public CrossBindingAdaptor FindAdaptor(Type type)
        {
            for (Type t = type.BaseType; t != null; t = t.BaseType)
            {
                CrossBindingAdaptor adaptor;
                if (crossAdaptors.TryGetValue(t, out adaptor))
                    return adaptor;
            }
            foreach (Type i in type.GetInterfaces())
            {
                CrossBindingAdaptor adaptor;
                if (crossAdaptors.TryGetValue(i, out adaptor))
                    return adaptor;
            }
            return null;
        }

        /// <summary>Forgets the loaded types and every registration.</summary>
        public void Dispose()
        {
            loadedTypes.Clear();
            typesByClrType.Clear();
            methods.Clear();
            loadedAssemblies.Clear();
            redirectMap.Clear();
            fieldGetters.Clear();
            fieldSetters.Clear();
            defaultInstanceCreators.Clear();
            arrayInstanceCreators.Clear();
            crossAdaptors.Clear();
        }

        static object ResolveTarget(object instance, Type declaringType)
        {
            if (instance is ILTypeInstance ins)
            {
                if (ins.Instance != null && declaringType.IsInstanceOfType(ins.Instance))
                    return ins.Instance;
                return ins.CLRInstance;
            }
            if (instance != null && !declaringType.IsInstanceOfType(instance) && instance is CrossBindingAdaptorType adaptor
                && adaptor.ILInstance != null)
            {
                return ResolveTarget(adaptor.ILInstance, declaringType);
            }
            return instance;
        }

        static object[] ConvertArguments(MethodBase method, object[] p)
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == 0)
                return null;
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                object value;
                if (p != null && i < p.Length)
                    value = p[i];
                else if (parameters[i].HasDefaultValue)
                    value = parameters[i].DefaultValue;
                else
                    value = null;
                args[i] = ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(parameters[i].ParameterType, value);
            }
            return args;
        }

        static ConstructorInfo FindConstructor(Type type, object[] args)
        {
            ConstructorInfo[] candidates = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(c => c.GetParameters().Length == args.Length)
                .ToArray();
            foreach (ConstructorInfo ctor in candidates)
            {
                ParameterInfo[] parameters = ctor.GetParameters();
                bool fits = true;
                for (int i = 0; i < parameters.Length && fits; i++)
                {
                    object arg = args[i] is ILTypeInstance ins ? ins.Instance : args[i];
                    Type pt = parameters[i].ParameterType;
                    fits = arg == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(arg);
                }
                if (fits)
                    return ctor;
            }
            return candidates.FirstOrDefault();
        }

        static object Call(MethodBase method, object target, object[] args)
        {
            try
            {
                if (method is ConstructorInfo ctor && target == null)
                    return ctor.Invoke(args);
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static byte[] ReadAll(Stream stream)
        {
            if (stream is MemoryStream memory)
                return memory.ToArray();
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
