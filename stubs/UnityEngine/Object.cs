// Plain stand-in of the Unity engine (UnityEngine): objects, components, transforms and the
// behaviours' own calls (Invoke, coroutines, SendMessage). Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type[] types;
        public RequireComponent(Type a, Type b = null, Type c = null) { types = new[] { a, b, c }.Where(t => t != null).ToArray(); }
    }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

    public class Object
    {
        static int nextId;
        internal readonly int id = ++nextId;
        internal bool destroyed;
        string objName;
        public virtual string name { get => objName; set => objName = value; }

        static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Cloner.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Cloner.Clone(original, position, rotation);
        public static void Destroy(Object o) { Destroy(o, 0); }
        public static void Destroy(Object o, float t) { if (Alive(o)) Engine.destroyQueue.Add((o, Time.time + t)); }
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            // Here a child's whole hierarchy is kept by marking its root; Unity acts only on root
            // objects or components on them, and only warns for a child.
            if (go != null) go.transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, keep;
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            components.Add(new Transform { gameObject = this });
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable messages are sent here on a change of activity, although Unity
        /// sends them.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            var all = transform.Hierarchy().Select(t => (t.gameObject, was: t.gameObject.activeInHierarchy)).ToList();
            active = value;
            foreach (var (go, was) in all)
            {
                if (was && !go.activeInHierarchy)
                    foreach (var b in go.components.OfType<MonoBehaviour>()) b.coroutines.Clear();
                if (!was && go.activeInHierarchy) go.AwakeAll();
            }
        }

        internal void AwakeAll()
        {
            foreach (var b in components.OfType<Behaviour>().ToList())
                if (!b.awoken && !b.destroyed && activeInHierarchy) { b.awoken = true; Messages.Call(b, "Awake"); }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        /// <summary>
        /// Awake does not run inside this call here; it waits for the next Engine.Step, while Unity
        /// calls Awake at once on an active object.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in r.types)
                    if (GetComponent(t) == null) AddComponent(t);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Cloner.Defaults(c);
            components.Add(c);
            return c;
        }
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T GetComponentInChildren<T>() => transform.Hierarchy().Select(t => t.gameObject.GetComponent<T>()).FirstOrDefault(c => c != null);

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
        public void SendMessage(string method, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                any |= Messages.Call(b, method, value == null ? Array.Empty<object>() : new[] { value });
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver on " + name);
        }

        /// <summary>
        /// Only an exact name matches here; Unity also accepts a path such as "Parent/Child".
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => !o.destroyed && o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type t) => gameObject.GetComponent(t);
        public void SendMessage(string method) { gameObject.SendMessage(method); }
        public void SendMessage(string method, SendMessageOptions o) { gameObject.SendMessage(method, o); }
        public void SendMessage(string method, object value, SendMessageOptions o = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(method, value, o); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<(string name, float at)> invokes = new List<(string, float)>();
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }
        public void Invoke(string method, float time) { invokes.Add((method, Time.time + time)); }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string method) { invokes.RemoveAll(i => i.name == method); }
        public bool IsInvoking(string method) => invokes.Any(i => i.name == method);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            coroutines.Add(c);
            c.Advance();
            return c;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int resumeFrame;
        float resumeTime;
        Coroutine waitingFor;
        internal Coroutine(IEnumerator e) { stack.Push(e); }

        internal bool Ready => !done && Engine.frame >= resumeFrame && Time.time >= resumeTime && (waitingFor == null || waitingFor.done);

        internal void Advance()
        {
            waitingFor = null;
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                resumeFrame = Engine.frame + 1;
                switch (top.Current)
                {
                    case WaitForSeconds w: resumeTime = Time.time + w.seconds; return;
                    case Coroutine c: waitingFor = c; return;
                    case IEnumerator e: stack.Push(e); continue;
                    default: return;
                }
            }
            done = true;
        }
    }

    /// <summary>Calls a script's message (private too) by name, as the engine does.</summary>
    static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (cache.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            if (m == null && args == 1) m = Find(type, name, 0);
            return cache[(type, name, args)] = m;
        }

        internal static bool Call(Behaviour b, string name, params object[] args)
        {
            var m = Find(b.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
                if (r is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                // As the engine does, a script's exception is logged and the frame goes on.
                Debug.LogError(b.GetType().Name + "." + name + ": " + ex.InnerException);
            }
            return true;
        }
    }
}
