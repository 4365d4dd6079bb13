// Stand-in for the engine: the serializer's part (serialized fields never null; fields set by name; Instantiate's copy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serializer
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Instance fields of the type and its bases below the engine's own base classes (Transform's are its pose).
        internal static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Transform)
                 && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields)) yield return f;
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                   && t.Assembly != typeof(object).Assembly && !t.IsGenericType;
        }

        // A type the engine's serializer stores: numbers, enums, strings, engine structs and objects,
        // one-dimensional arrays and List<T> of those, [Serializable] classes and structs.
        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || t.IsSerializable && !t.IsGenericType && t.Assembly != typeof(object).Assembly;
            return IsSerializableClass(t);
        }

        // Through the parameterless constructor if there is one (field initializers run), else bare with the nearest
        // base class's parameterless constructor run on it (so the engine's own fields are set up).
        internal static object New(Type t)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (t.GetConstructor(any, null, Type.EmptyTypes, null) != null) return Activator.CreateInstance(t, true);
            object obj = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
            for (Type b = t.BaseType; b != null; b = b.BaseType)
            {
                ConstructorInfo ctor = b.GetConstructor(any, null, Type.EmptyTypes, null);
                if (ctor == null) continue;
                ctor.Invoke(obj, null);
                break;
            }
            return obj;
        }

        // As the engine does for a new component: serialized strings, arrays, lists and [Serializable] classes are never null.
        internal static void FillDefaults(object obj) { FillDefaults(obj, 0); }

        static void FillDefaults(object obj, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in AllFields(obj.GetType()))
            {
                if (!IsSerialized(f) || f.GetValue(obj) != null) continue;
                Type t = f.FieldType;
                object value = null;
                if (t == typeof(string)) value = "";
                else if (t.IsArray && t.GetArrayRank() == 1) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                else if (IsSerializableClass(t))
                {
                    value = New(t);
                    FillDefaults(value, depth + 1);
                }
                if (value != null) f.SetValue(obj, value);
            }
        }

        // Sets a field (private or inherited ones too) by name, as the inspector does for a serialized field.
        internal static void SetField(object target, string fieldName, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(fieldName, Fields);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().FullName, fieldName);
        }

        // Copies every field of one component into its clone: references to objects of the cloned hierarchy are
        // pointed at their clones; arrays, lists and [Serializable] class values are copied, other values shared.
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            Dictionary<object, object> seen = new Dictionary<object, object>(ReferenceComparer.Instance);
            foreach (FieldInfo f in AllFields(from.GetType()))
            {
                if (f.IsLiteral) continue;
                // A collection the clone's own initializer made (a Dictionary, say) is not one the engine would copy.
                object own = f.GetValue(to);
                if (own != null && !own.GetType().IsValueType && !(IsSerialized(f) && IsSerializableType(f.FieldType))) continue;
                f.SetValue(to, CopyValue(f.GetValue(from), map, seen, 0));
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, Dictionary<object, object> seen, int depth)
        {
            if (value == null) return null;
            Object uo = value as Object;
            if (uo != null)
            {
                Object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : value;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || depth > 7) return value;
            object done;
            if (seen.TryGetValue(value, out done)) return done;
            Array array = value as Array;
            if (array != null && array.Rank == 1)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                seen[value] = copy;
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, seen, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                seen[value] = copy;
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map, seen, depth + 1));
                return copy;
            }
            if (IsSerializableClass(t))
            {
                object copy = New(t);
                seen[value] = copy;
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                {
                    foreach (FieldInfo f in bt.GetFields(Fields))
                        if (!f.IsLiteral) f.SetValue(copy, CopyValue(f.GetValue(value), map, seen, depth + 1));
                }
                return copy;
            }
            return value;
        }
    }

    internal sealed class ReferenceComparer : IEqualityComparer<object>
    {
        internal static readonly ReferenceComparer Instance = new ReferenceComparer();
        public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
        public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
    }
}
