// Stand-in for the engine's object model (UnityEngine): Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the engine's messages (Awake, OnEnable, Start, OnDisable,
// OnDestroy), Instantiate, Destroy and coroutines. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    /// <summary>
    /// The type passed is ignored, and AddComponent adds no required components, unlike Unity,
    /// which adds them along with the component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type t) { } }

    public class Object
    {
        internal bool destroyed;
        string objName = "";
        public virtual string name { get { return objName; } set { objName = value; } }

        static bool IsNull(Object o) { return o is null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, Tuple.Create(position, rotation)); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, false, Tuple.Create(position, rotation)); }

        static Object Clone(Object original, Transform parent, bool worldStays, Tuple<Vector3, Quaternion> pose)
        {
            // An original that is neither a GameObject nor a Component, such as a Material or a
            // Texture2D, fails this cast with InvalidCastException, unlike Unity, which can clone
            // any Object.
            GameObject src = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = GameObject.CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, worldStays);
            if (pose != null) { copy.transform.position = pose.Item1; copy.transform.rotation = pose.Item2; }
            copy.Register();
            copy.Wake(parent == null || parent.gameObject.activeInHierarchy);
            return map[original];
        }

        /// <summary>Copies what the engine serializes: public and [SerializeField] fields of scripts,
        /// the whole state of the stand-in's own components. References into the copied hierarchy
        /// point at the copies.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                bool own = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!own && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsNotSerialized || f.IsInitOnly && !own) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map, own));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map, bool own)
        {
            if (v is Object o) return o != null && map.TryGetValue(o, out Object m) ? m : v;
            if (v is Array a && !own)
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map, own), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType && !own)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) n.Add(Remap(e, map, own));
                return n;
            }
            // Anything else, including an instance of a [Serializable] class, is shared by
            // reference between original and copy, unlike Unity, which serializes such a class
            // into a separate instance in the clone.
            return v;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            EngineLoop.Schedule(t, false, () => EngineLoop.Destroy(obj));
        }
        public static void DontDestroyOnLoad(Object target)
        {
            // For a child object this keeps its whole root, unlike Unity, which accepts only root
            // objects and logs a warning for others.
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null) EngineLoop.kept.Add(go.transform.root.gameObject);
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in EngineLoop.AllObjects())
                if (go.activeInHierarchy)
                {
                    if (go is T g) return g;
                    var c = go.GetComponent<T>();
                    if (c != null) return c;
                }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool registered;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Transform t = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            Register();
            foreach (var type in types) if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
        }
        GameObject(bool unregistered) { }

        internal void Register()
        {
            if (registered) return;
            registered = true;
            if (transform.parent == null) EngineLoop.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy { get { return activeSelfFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (value == activeSelfFlag) return;
            bool was = activeInHierarchy;
            if (!value && was) Disable();
            activeSelfFlag = value;
            if (value && activeInHierarchy) Wake(true);
        }

        /// <summary>Awake and OnEnable for every behaviour below this object that is active.</summary>
        internal void Wake(bool active)
        {
            if (!active || !activeInHierarchy || EngineLoop.deferWake > 0) return;
            foreach (var c in components.ToList())
                if (c is Behaviour b) b.Activate();
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.activeSelfFlag) child.gameObject.Wake(true);
        }

        internal void Disable()
        {
            foreach (var c in components.ToList())
                if (c is Behaviour b && b.enabled && b.awoken) EngineLoop.Send(b, "OnDisable");
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.activeSelfFlag) child.gameObject.Disable();
        }

        internal static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(true) { name = src.name, tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag };
            map[src] = go;
            foreach (var c in src.components)
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                if (nc is Behaviour nb) nb.enabledFlag = ((Behaviour)c).enabledFlag;
                go.components.Add(nc);
                map[c] = nc;
            }
            Transform st = src.transform, t = go.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            foreach (var child in st.children)
            {
                var cc = CopyTree(child.gameObject, map);
                cc.registered = true;
                cc.transform.parent = t;
                t.children.Add(cc.transform);
            }
            return go;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy && EngineLoop.deferWake == 0) b.Activate();
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T c = GetComponent<T>();
            if (c != null) return c;
            foreach (var child in transform.children)
            {
                c = child.gameObject.GetComponentInChildren<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        /// <summary>
        /// Components on inactive children are included, unlike Unity, whose call without
        /// includeInactive skips inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToList())
                if (c is MonoBehaviour m) EngineLoop.Send(m, methodName, value);
        }

        public static GameObject Find(string name)
        {
            // A name with slashes is compared as a whole name, unlike Unity, which reads it as a
            // path through the hierarchy.
            foreach (var go in EngineLoop.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        public GameObject gameObject { get { return gameObjectRef; } internal set { gameObjectRef = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool awoken, started;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (!awoken || !gameObject.activeInHierarchy) return;
                EngineLoop.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && gameObject.activeInHierarchy; } }

        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                EngineLoop.behaviours.Add(this);
                EngineLoop.Send(this, "Awake");
            }
            if (enabledFlag && !destroyed && gameObject.activeInHierarchy) EngineLoop.Send(this, "OnEnable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(co);
            // On an inactive object this first step marks the coroutine done without running it,
            // logs nothing and still returns the Coroutine, unlike Unity, which logs an error and
            // does not start it.
            co.Step(null);
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine)
        {
            // A Stack enumerates from its top, so this compares against the innermost enumerator
            // now running; while the routine is inside a nested IEnumerator it yielded, passing
            // the routine first given to StartCoroutine stops nothing, unlike Unity, which stops
            // that coroutine.
            foreach (var co in EngineLoop.coroutines) if (co.owner == this && co.stack.Count > 0 && co.stack.First() == routine) co.done = true;
        }
        public void Invoke(string methodName, float time)
        {
            EngineLoop.Schedule(time, false, () => { if (this != null) EngineLoop.Send(this, methodName); }, this);
        }
        public void CancelInvoke() { EngineLoop.timers.RemoveAll(t => t.owner == this); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    /// <summary>A running coroutine: a stack of enumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> waiting;
        internal bool fixedWait, done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        /// <summary>Runs the coroutine until it yields something to wait for, or ends.</summary>
        internal void Step(string phase)
        {
            waiting = null; fixedWait = false;
            while (!done && stack.Count > 0)
            {
                if (owner == null || !owner.gameObject.activeInHierarchy) { done = true; break; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; break; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { stack.Push(inner); continue; }
                float now = Time.time, real = Time.realtimeSinceStartup;
                if (y is WaitForSeconds ws) { float end = now + ws.seconds; waiting = () => Time.time < end; }
                else if (y is WaitForSecondsRealtime wr) { float end = real + wr.seconds; waiting = () => Time.realtimeSinceStartup < end; }
                else if (y is WaitForFixedUpdate) fixedWait = true;
                else if (y is Coroutine co) waiting = () => !co.done;
                else if (y is AsyncOperation op) waiting = () => !op.isDone;
                return;
            }
            done = true;
        }
    }
}
