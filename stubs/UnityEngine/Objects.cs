// Stand-in for Unity's engine API: Object, GameObject, Component, Behaviour, MonoBehaviour and the message life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Objects, game objects and components live in plain lists: each GameObject built by a public
    /// constructor joins FrameLoop.Objects, and Life uses reflection to send Awake, OnEnable,
    /// OnDisable and OnDestroy as components are added, enabled, reparented, activated or
    /// destroyed, listing awoken behaviours in FrameLoop.Behaviours. A destroyed or null Object
    /// equals null and converts to false. A GameObject is destroyed children first, then its
    /// enabled behaviours get OnDisable and then OnDestroy, and it is detached and removed from the
    /// lists.
    /// </summary>
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string objName;
        public virtual string name { get { return objName; } set { objName = value; } }

        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
        public override int GetHashCode() { return id; }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aDead = !a, bDead = !b;
            return aDead || bDead ? aDead && bDead : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        protected virtual Object CloneAsset() { var c = (Object)MemberwiseClone(); c.destroyed = false; return c; }

        public static Object Instantiate(Object original) { return Instantiate(original, null, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            if (original is GameObject go) return Cloner.Clone(go, parent, instantiateInWorldSpace);
            if (original is Component c) return Cloner.Clone(c.gameObject, parent, instantiateInWorldSpace).components[c.gameObject.components.IndexOf(c)];
            var copy = original.CloneAsset();
            copy.name = original.name + "(Clone)";
            return copy;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }

        /// <summary>
        /// Unlike Unity, which holds destruction until after the current Update loop, this stub
        /// destroys at once, so the object reads as null on the next line and its OnDisable and
        /// OnDestroy run inside this call.
        /// </summary>
        public static void Destroy(Object obj) { if (obj) obj.DestroyNow(); }
        public static void DestroyImmediate(Object obj) { Destroy(obj); }
        [Obsolete("use Object.Destroy instead.")]
        public static void DestroyObject(Object obj) { Destroy(obj); }
        /// <summary>
        /// Empty in this stub, so nothing is marked; Unity keeps the target alive across scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
        internal virtual void DestroyNow() { destroyed = true; }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FrameLoop.Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>().Where(c => !(c is Behaviour b) || b.enabled)).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        bool active = true, isAsset;

        GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            tr = new Transform { go = this };
            components.Add(tr);
        }
        internal static GameObject CreateAsset(string path) { return new GameObject(path, true); }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            FrameLoop.Objects.Add(this);
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && !isAsset && (tr.parentTr == null || tr.parentTr.go.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Life.HierarchyActiveChanged(this, !was);
        }
        internal void SetActiveRaw(bool value) { active = value; }

        public T AddComponent<T>() { return (T)(object)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            var c = AddComponentRaw(type);
            if (activeInHierarchy) Life.Wake(c);
            return c;
        }
        internal Component AddComponentRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            if (c is Transform t)
            {
                if (type.IsInstanceOfType(tr)) return tr;
                tr.MoveInto(t);
                components[0] = tr = t;
            }
            else components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in tr.children.ToList())
                foreach (var g in child.go.SelfAndDescendants(includeInactive)) yield return g;
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return SelfAndDescendants(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (var t = tr; t != null; t = t.parentTr) foreach (var c in t.go.components.OfType<T>()) return c;
            return default(T);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in tr.children.ToList()) child.go.DestroyNow();
            if (activeInHierarchy) foreach (var c in components.ToList()) Life.Disable(c);
            foreach (var c in components.ToList()) Life.Destroyed(c);
            tr.SetParentRaw(null);
            foreach (var c in components) c.destroyed = true;
            destroyed = true;
            FrameLoop.Objects.RemoveAll(o => ReferenceEquals(o, this));
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.tr; } }
        public override string name { get { return go?.name; } set { if (go != null) go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform) { go.DestroyNow(); return; }
            if (go.activeInHierarchy) Life.Disable(this);
            Life.Destroyed(this);
            go.components.RemoveAll(o => ReferenceEquals(o, this));
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (go != null && go.activeInHierarchy && !destroyed) { if (value) Life.Wake(this); else Life.Disable(this); }
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableSent;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (go.activeInHierarchy) return Coroutine.Start(this, routine);
            Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
            return null;
        }
        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
    }

    static class Life
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (cache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
            return cache[key] = m;
        }

        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var m = Find(b.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                if (m.Invoke(b, args) is IEnumerator e && b.go.activeInHierarchy) Coroutine.Start(b, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                FrameLoop.Behaviours.Add(b);
                Send(b, "Awake");
                if (b.destroyed || !b.go.activeInHierarchy) return;
            }
            if (b.enabled && !b.enableSent)
            {
                b.enableSent = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(Component c)
        {
            if (c is MonoBehaviour b && b.enableSent)
            {
                b.enableSent = false;
                Send(b, "OnDisable");
            }
        }

        internal static void Destroyed(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            Coroutine.StopAll(b);
            if (b.awoken) Send(b, "OnDestroy");
            FrameLoop.Behaviours.RemoveAll(o => ReferenceEquals(o, b));
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            foreach (var g in go.SelfAndDescendants(true).ToList())
                foreach (var c in g.components.ToList())
                {
                    if (active) { if (g.activeInHierarchy) Wake(c); }
                    else { Disable(c); if (c is MonoBehaviour b) Coroutine.StopAll(b); }
                }
        }
    }
}
