// Stand-in for UnityEngine (engine): serialized fields in place of scene/prefab data, and Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Wiring
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
        static int depth;

        internal static bool Ours(Type t) { return t.Assembly == typeof(Object).Assembly; }

        internal static FieldInfo[] Serialized(Type type)
        {
            FieldInfo[] found;
            if (serialized.TryGetValue(type, out found)) return found;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && !Ours(t); t = t.BaseType)
                list.AddRange(t.GetFields(Declared).Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsNotSerialized && !f.IsInitOnly));
            return serialized[type] = list.ToArray();
        }

        internal static void Wire(Component c)
        {
            if (depth >= 6) return;
            depth++;
            try
            {
                foreach (var f in Serialized(c.GetType()))
                {
                    if (f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    // A null GameObject or concrete Component field gets a new child object, named
                    // after the field, built and assigned in this stub, unlike Unity, which leaves
                    // an unassigned reference null.
                    if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)
                    {
                        var child = new GameObject(f.Name);
                        child.transform.SetParent(c.transform, false);
                        if (c.transform.root.gameObject.asset) EngineLoop.objects.Remove(child);
                        f.SetValue(c, ft == typeof(GameObject) ? (object)child : child.AddComponent(ft));
                    }
                    else if (ft == typeof(Sprite) || ft == typeof(AudioClip) || ft == typeof(Texture2D) || ft == typeof(Material))
                    {
                        var o = (Object)Activator.CreateInstance(ft, true);
                        o.name = f.Name;
                        f.SetValue(c, o);
                    }
                    else if (ft.IsArray)
                    {
                        f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(c, Activator.CreateInstance(ft));
                    }
                }
            }
            finally { depth--; }
        }
    }

    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> copied = new Dictionary<Type, FieldInfo[]>();
        static readonly object Skip = new object();

        internal static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name);
            dst.SetActive(map.Count == 0 ? false : src.activeSelf);
            map[src] = dst;
            Transform s = src.transform, d = dst.transform;
            map[s] = d;
            d.localPosition = s.localPosition;
            d.localRotation = s.localRotation;
            d.localScale = s.localScale;
            RectTransform rs = (RectTransform)s, rd = (RectTransform)d;
            rd.sizeDelta = rs.sizeDelta;
            rd.pivot = rs.pivot;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(dst);
                dst.components.Add(copy);
                if (c is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
                map[c] = copy;
            }
            foreach (Transform child in s.children.ToArray()) CopyTree(child.gameObject, map).transform.SetParentQuiet(d);
            return dst;
        }

        internal static void CopyFields(Dictionary<object, object> map)
        {
            foreach (var pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyObject(pair.Key, pair.Value, map, 0);
        }

        static void CopyObject(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (var f in Fields(src.GetType()))
            {
                object v = Value(f.GetValue(src), map, depth);
                if (v != Skip) f.SetValue(dst, v);
            }
        }

        static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] found;
            if (copied.TryGetValue(type, out found)) return found;
            var list = new List<FieldInfo>(Wiring.Serialized(type));
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                if (Wiring.Ours(t)) list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return copied[type] = list.ToArray();
        }

        static object Value(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            if (v is Events.UnityEventBase) return Activator.CreateInstance(v.GetType(), true);
            if (depth > 7) return Skip;
            Type t = v.GetType();
            if (v is Array)
            {
                var a = (Array)v;
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Element(a.GetValue(i), map, depth), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) list.Add(Element(e, map, depth));
                return list;
            }
            if (t.IsGenericType || !t.IsDefined(typeof(SerializableAttribute), false) || (t.Namespace ?? "").StartsWith("System")) return Skip;
            var obj = Activator.CreateInstance(t, true);
            CopyObject(v, obj, map, depth + 1);
            return obj;
        }

        static object Element(object e, Dictionary<object, object> map, int depth)
        {
            var v = Value(e, map, depth + 1);
            return v == Skip ? e : v;
        }
    }
}
