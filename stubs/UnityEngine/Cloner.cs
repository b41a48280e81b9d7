// Stand-in for Unity's engine API: Instantiate's copy of a GameObject hierarchy with its components and serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject Clone(GameObject original, Transform parent, bool worldStays)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields(pair.Key, pair.Value, map);
            if (parent != null) copy.transform.SetParentRaw(parent);
            if (parent != null && worldStays) { copy.transform.position = original.transform.position; copy.transform.rotation = original.transform.rotation; }
            if (copy.activeInHierarchy) Life.HierarchyActiveChanged(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name);
            g.SetActiveRaw(src.activeSelf);
            g.layer = src.layer;
            map[src] = g;
            foreach (var c in src.components) map[c] = g.AddComponentRaw(c.GetType());
            foreach (var child in src.transform.children) Copy(child.gameObject, map).transform.SetParentRaw(g.transform);
            return g;
        }

        static bool Copyable(Type t, bool standIn)
        {
            // UnityEvent fields are never copied here, unlike Unity, whose Instantiate copies a
            // UnityEvent's persistent listeners.
            if (typeof(UnityEventBase).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (standIn || t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Nested arrays and lists pass this check by recursion, so they are copied here,
            // though Unity's serializer keeps no nested collections.
            if (t.IsArray) return Copyable(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0], false);
            return t.IsDefined(typeof(SerializableAttribute)) && t.Assembly != typeof(object).Assembly && !t.IsInterface && !t.IsAbstract;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool standIn = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !Copyable(f.FieldType, standIn)) continue;
                    if (!standIn && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    if (standIn && (f.Name == "parentTr" || f.DeclaringType == typeof(MonoBehaviour))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            // A null stays null here, while Unity's serializer gives a null field of a custom
            // serializable class a new default instance.
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            var type = v.GetType();
            if (v is Array arr)
            {
                var a = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) a.SetValue(CopyValue(arr.GetValue(i), map), i);
                return a;
            }
            if (v is IList list && type.IsGenericType)
            {
                var l = (IList)Activator.CreateInstance(type);
                foreach (var item in list) l.Add(CopyValue(item, map));
                return l;
            }
            if (!type.IsDefined(typeof(SerializableAttribute)) || type.Assembly == typeof(object).Assembly) return v;
            var copy = type.IsValueType ? v : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            for (var t = type; t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(copy, CopyValue(f.GetValue(v), map));
            return copy;
        }
    }
}
