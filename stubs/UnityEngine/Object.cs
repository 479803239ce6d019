// Stands in for the Unity engine: Object, with Unity's null test for destroyed objects and its
// serialization rules (which fields are kept, created and copied).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
    }

    public class Object
    {
        internal bool destroyed;
        internal bool awoken;

        public string name { get; set; }

        public HideFlags hideFlags { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is Component component)
                return GameObject.Clone(component.gameObject).GetComponent(original.GetType()) as T;
            Object copy = (Object)Serialization.Create(original.GetType());
            Serialization.Copy(original, copy, new Dictionary<object, object>());
            copy.name = original.name + "(Clone)";
            if (copy is ScriptableObject)
                Engine.Awaken(copy);
            return (T)copy;
        }

        public static void Destroy(Object obj)
        {
            if (!obj)
                return;
            // Only GameObjects and components are handled here, so destroying any other Object,
            // such as a ScriptableObject, changes nothing and it still tests true; Unity destroys
            // it too.
            if (obj is GameObject go)
                go.DestroyTree();
            else if (obj is Component c)
                c.gameObject.RemoveComponent(c);
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object
        {
            foreach (GameObject root in Engine.roots.ToArray())
            {
                T found = root.GetComponentInChildren<T>(includeInactive);
                if (found)
                    return found;
            }
            return null;
        }
    }

    public static class SerializedFieldExtension
    {
        public static T With<T>(this T target, string field, object value)
        {
            Serialization.Fields(target.GetType()).First(f => f.Name == field).SetValue(target, value);
            return target;
        }
    }

    /// <summary>
    /// Unity's rules for the fields of components and assets: which are serialized, how
    /// [Serializable] class fields are created, and how Instantiate copies them.
    /// </summary>
    internal static class Serialization
    {
        // Stands for a value Unity does not serialize: the copy keeps what its constructor set.
        private static readonly object Skip = new object();

        public static FieldInfo[] Fields(Type type)
        {
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
            }
            return list.ToArray();
        }

        private static bool IsSerializableClass(Type type)
        {
            return type.IsClass && type != typeof(string) && type != typeof(object) && !typeof(Object).IsAssignableFrom(type) &&
                   !typeof(Delegate).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>
        /// A new object as Unity makes it: constructor run, then every serialized field of a
        /// [Serializable] class, array or list that is still null created.
        /// </summary>
        public static object Create(Type type)
        {
            object obj = Activator.CreateInstance(type, true);
            foreach (FieldInfo field in Fields(type))
            {
                Type ft = field.FieldType;
                if (field.GetValue(obj) != null)
                    continue;
                if (ft.IsArray)
                    field.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
                else if (IsList(ft))
                    field.SetValue(obj, Activator.CreateInstance(ft));
                else if (IsSerializableClass(ft) && !ft.IsAbstract)
                    field.SetValue(obj, Create(ft));
            }
            return obj;
        }

        public static void Copy(object source, object target, Dictionary<object, object> map)
        {
            foreach (FieldInfo field in Fields(source.GetType()))
            {
                object value = CopyValue(field.GetValue(source), map);
                if (value != Skip)
                    field.SetValue(target, value);
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            // Value types are copied whole, including the private and non-serialized fields of a
            // struct, whereas Unity copies only the serialized fields of a [Serializable] struct.
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            if (value is Object)
                return map.TryGetValue(value, out object mapped) ? mapped : value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map) is var v && v != Skip ? v : null, i);
                return copy;
            }
            if (IsList(value.GetType()))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                    copy.Add(CopyValue(item, map) is var v && v != Skip ? v : null);
                return copy;
            }
            if (IsSerializableClass(value.GetType()))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                Copy(value, copy, map);
                return copy;
            }
            return Skip;
        }
    }
}
