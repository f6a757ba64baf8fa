// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy).
// There is no Java here: a "Java class" is the C# class of the same full name in the loaded
// assemblies (e.g. com.elnoro.numgame.RedEnvelopeHelper), and calls reach it by name through
// reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// A reference to a "Java" object: here any C# object, called by method name.
    /// </summary>
    public class AndroidJavaObject
    {
        private readonly object wrapped;
        private readonly Type type;
        private readonly string className;

        /// <summary>
        /// Wraps a C# object that stands for a Java object (how the helper hands an error or a
        /// config to a listener).
        /// </summary>
        public AndroidJavaObject(object wrapped)
        {
            this.wrapped = wrapped;
            type = wrapped?.GetType();
            className = type?.FullName ?? "null";
        }

        /// <summary>
        /// A class without an instance (AndroidJavaClass); type is null when no such class exists.
        /// </summary>
        private protected AndroidJavaObject(string className, Type type)
        {
            this.className = className;
            this.type = type;
        }

        /// <summary>
        /// Calls an instance method by name, dropping its result.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            JavaBridge.Call(RequireInstance(methodName), type, methodName, args, false);
        }

        /// <summary>
        /// Calls an instance method by name and converts its result to T.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            return JavaBridge.ConvertResult<T>(JavaBridge.Call(RequireInstance(methodName), type, methodName, args, false));
        }

        /// <summary>
        /// Calls a static method of the class by name and converts its result to T.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (type == null)
            {
                throw new InvalidOperationException("Java class " + className + " not found (calling " + methodName + ")");
            }
            return JavaBridge.ConvertResult<T>(JavaBridge.Call(null, type, methodName, args, true));
        }

        public override string ToString()
        {
            return wrapped != null ? wrapped.ToString() : "class " + className + (type == null ? " (not found)" : "");
        }

        private object RequireInstance(string methodName)
        {
            if (wrapped == null)
            {
                throw new InvalidOperationException("No Java object behind " + ToString() + " (calling " + methodName + ")");
            }
            return wrapped;
        }
    }

    /// <summary>
    /// A "Java class" found by its full name; a missing class fails only when it is called.
    /// </summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, JavaBridge.FindType(className))
        {
        }
    }

    /// <summary>
    /// A C# object that implements a "Java interface": the native side calls its methods by name.
    /// </summary>
    public class AndroidJavaProxy
    {
        /// <summary>
        /// The full name of the Java interface this proxy implements.
        /// </summary>
        public string InterfaceName { get; }

        public AndroidJavaProxy(string javaInterface)
        {
            InterfaceName = javaInterface;
        }

        /// <summary>
        /// Calls the method of that name (public or not) on this proxy's runtime type, the one
        /// whose parameters fit args; a non-null result comes back wrapped.
        /// </summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            object result = JavaBridge.Call(this, GetType(), methodName, args, false);
            return result == null ? null : result as AndroidJavaObject ?? new AndroidJavaObject(result);
        }

        public override string ToString()
        {
            return GetType().Name + " (" + InterfaceName + ")";
        }
    }

    /// <summary>
    /// Reflection behind the bridge: finds classes, picks the overload that fits.
    /// </summary>
    internal static class JavaBridge
    {
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>
        /// The loaded C# class of that full name ('$' for a nested class), or null.
        /// </summary>
        public static Type FindType(string className)
        {
            if (types.TryGetValue(className, out Type found))
            {
                return found;
            }
            string name = className.Replace('$', '+');
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name, false);
                if (type != null)
                {
                    types[className] = type;
                    return type;
                }
            }
            return null;
        }

        /// <summary>
        /// Invokes the best-fitting method named name on target (or the static one on type).
        /// </summary>
        public static object Call(object target, Type type, string name, object[] args, bool isStatic)
        {
            args = args ?? new object[0];
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic
                | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
            MethodInfo best = null;
            int bestScore = -1;
            foreach (MethodInfo method in type.GetMethods(flags))
            {
                if (method.Name != name || method.IsGenericMethodDefinition)
                {
                    continue;
                }
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length != args.Length)
                {
                    continue;
                }
                int score = 0;
                for (int i = 0; i < args.Length && score >= 0; i++)
                {
                    int fit = Fit(parameters[i].ParameterType, args[i]);
                    score = fit < 0 ? -1 : score + fit;
                }
                if (score > bestScore)
                {
                    best = method;
                    bestScore = score;
                }
            }
            if (best == null)
            {
                string argTypes = string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name));
                throw new MissingMethodException("No method " + type.FullName + "." + name + "(" + argTypes + ")");
            }
            try
            {
                return best.Invoke(target, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// How well arg fits a parameter (-1: not at all).
        /// </summary>
        private static int Fit(Type parameter, object arg)
        {
            if (arg == null)
            {
                return !parameter.IsValueType || Nullable.GetUnderlyingType(parameter) != null ? 2 : -1;
            }
            return parameter.IsInstanceOfType(arg) ? 3 : -1;
        }

        /// <summary>
        /// A call's result as T: wrapped when T is AndroidJavaObject.
        /// </summary>
        public static T ConvertResult<T>(object result)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return result == null ? default : (T)(object)(result as AndroidJavaObject ?? new AndroidJavaObject(result));
            }
            if (result == null)
            {
                return default;
            }
            if (result is T value)
            {
                return value;
            }
            throw new InvalidCastException("Cannot convert " + result.GetType().Name + " to " + typeof(T).Name);
        }
    }
}
