// Stand-in for the engine: calling a script's method by name (SendMessage, Invoke and the engine's own messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        // Marks "no argument given", as opposed to an explicit null argument.
        internal static readonly object NoArgument = new object();

        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Tuple<Type, string, Type>, MethodInfo> s_Cache = new Dictionary<Tuple<Type, string, Type>, MethodInfo>();

        // The method of that name, looked for from the most-derived class up, private ones included. With an argument:
        // the one-parameter overload whose parameter takes the argument's runtime type, the most specific first; else
        // a parameterless one (it ignores the argument).
        internal static MethodInfo Find(Type type, string name, object arg)
        {
            Type argType = arg == NoArgument ? null : (arg == null ? typeof(void) : arg.GetType());
            Tuple<Type, string, Type> key = Tuple.Create(type, name, argType);
            MethodInfo found;
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(key, out found)) return found;
            }
            if (argType != null)
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Declared))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length != 1 || ps[0].ParameterType.IsByRef) continue;
                        Type p = ps[0].ParameterType;
                        bool takes = argType == typeof(void) ? !p.IsValueType || Nullable.GetUnderlyingType(p) != null : p.IsAssignableFrom(argType);
                        if (!takes) continue;
                        if (found == null || found.GetParameters()[0].ParameterType.IsAssignableFrom(p)) found = m;
                    }
                }
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == 0) { found = m; break; }
                }
            }
            lock (s_Cache)
            {
                s_Cache[key] = found;
            }
            return found;
        }

        // Calls the method if the script has one; an exception it throws is logged and the caller goes on.
        // A method that returns IEnumerator runs as a coroutine. Returns whether a method was found.
        internal static bool Call(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = Find(target.GetType(), name, arg);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg == NoArgument ? null : arg };
            object result = null;
            try
            {
                result = m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null) target.StartCoroutine(routine);
            return true;
        }

        internal static void Clear()
        {
            lock (s_Cache)
            {
                s_Cache.Clear();
            }
        }
    }
}
