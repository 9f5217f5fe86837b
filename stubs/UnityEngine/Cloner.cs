// Plain stand-in of the Unity engine (UnityEngine): Instantiate. The clone gets the hierarchy,
// the components and their serialized field values (the engine's own components keep all of
// theirs); references into the copied hierarchy point at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            // Anything that is neither a GameObject nor a Component comes back as the same object
            // in this stub, unlike Unity, whose Instantiate copies an asset such as a
            // ScriptableObject.
            if (srcRoot == null) return original;
            var map = new Dictionary<Object, Object>();
            var root = Make(srcRoot.transform, null, map);
            root.name = srcRoot.name + "(Clone)";
            if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }

            var pairs = new List<(Component src, Component dst)>();
            foreach (var t in srcRoot.transform.Hierarchy())
            {
                var dstGo = (GameObject)map[t.gameObject];
                foreach (var c in t.gameObject.components.Skip(1).Where(c => !c.destroyed))
                {
                    var d = (Component)Activator.CreateInstance(c.GetType(), true);
                    d.gameObject = dstGo;
                    dstGo.components.Add(d);
                    map[c] = d;
                    pairs.Add((c, d));
                }
            }
            foreach (var (src, dst) in pairs) CopyFields(src, dst, map);
            foreach (var t in root.transform.Hierarchy()) t.gameObject.AwakeAll();
            return (T)map[original];
        }

        /// <summary>As the engine's serializer leaves them: no serialized array, list or string is null.</summary>
        internal static void Defaults(Component c)
        {
            if (c.GetType().Assembly == typeof(Object).Assembly) return;
            for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                    if (Serialized(f) && f.GetValue(c) == null)
                    {
                        var ft = f.FieldType;
                        if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (ft == typeof(string)) f.SetValue(c, "");
                        else if (ft.IsGenericType && typeof(IList).IsAssignableFrom(ft)) f.SetValue(c, Activator.CreateInstance(ft));
                    }
        }

        static GameObject Make(Transform src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.gameObject.name) { tag = src.gameObject.tag, layer = src.gameObject.layer };
            go.active = src.gameObject.activeSelf;
            map[src.gameObject] = go;
            map[src] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = src.localPosition;
            go.transform.localRotation = src.localRotation;
            go.transform.localScale = src.localScale;
            foreach (var c in src.children) Make(c, go.transform, map);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
            bool engine = src.GetType().Assembly == typeof(Object).Assembly;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                    if (engine || Serialized(f)) f.SetValue(dst, Copy(f.GetValue(src), map));
        }

        static bool Serialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

        static object Copy(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map), i);
                    return arr;
                case IList list when v.GetType().IsGenericType:
                    var l = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in list) l.Add(Copy(x, map));
                    return l;
            }
            var type = v.GetType();
            // A public field whose class lacks [Serializable] gets the original's object in the
            // clone here, while Unity does not serialize such a field, so its clone keeps the
            // value its own initializer gives.
            if (type.IsValueType || !type.IsSerializable) return v;
            var copy = Activator.CreateInstance(type, true);
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                    if (Serialized(f)) f.SetValue(copy, Copy(f.GetValue(v), map));
            return copy;
        }
    }
}
