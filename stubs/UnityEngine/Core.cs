// Stand-in for the Unity engine's object model and player loop (UnityEngine.Object, GameObject,
// Component, Transform, MonoBehaviour, scenes), so the game's scripts run headless on .NET.
// Engine is the host-facing side: scenes, frames, input and what was drawn, logged and opened.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool marked, destroyed;
        public virtual string name { get; set; }

        internal virtual bool Dead { get { return destroyed; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Dead; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
        internal Object CloneObject() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object o)
        {
            if (IsNull(o)) return;
            // Destroying a Transform here destroys its whole GameObject; Unity refuses and logs an
            // error asking for the object itself.
            if (o is Component c && !(o is Transform)) { c.marked = true; Engine.toDestroy.Add(c); return; }
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.Mark();
            Engine.toDestroy.Add(go);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = src.Copy(null, map);
            copy.name = src.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>()) c.Remap(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.roots.Add(copy);
            copy.Awaken();
            return original is GameObject ? copy : (Object)map[original];
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept, awoken;
        public string tag = "Untagged";
        public int layer;

        /// <summary>A new object is a root of the scene; typeof(RectTransform) gives it a RectTransform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(t);
            foreach (var type in components.Where(c => c != typeof(RectTransform))) AddComponent(type);
            Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool InScene { get { return !Dead && Engine.roots.Contains(transform.root.gameObject); } }

        public void SetActive(bool value)
        {
            active = value;
            if (value && InScene && activeInHierarchy) Awaken();
        }

        void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (awoken && c is MonoBehaviour mb && activeInHierarchy) mb.DoAwake();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.Dead);
        }
        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type && !c.Dead);
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(g => g.name == name);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that was never defined just gives null here, unlike Unity, which throws for an
            // undefined tag.
            return Engine.Active().FirstOrDefault(g => g.tag == tag);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(g => g.tag == tag).ToArray();
        }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }

        /// <summary>Calls the method of that name, of any visibility, on every behaviour of an active object.</summary>
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                {
                    var m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                    if (m == null || mb.Dead) continue;
                    received = true;
                    var ps = m.GetParameters();
                    object arg = value;
                    if (ps.Length == 1 && arg is IConvertible && !ps[0].ParameterType.IsInstanceOfType(arg) && ps[0].ParameterType.IsPrimitive)
                        arg = Convert.ChangeType(arg, ps[0].ParameterType);
                    Engine.Call(m, mb, ps.Length == 0 ? null : new[] { arg });
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        internal void Mark()
        {
            marked = true;
            foreach (var c in components) c.marked = true;
            foreach (var child in transform.children) child.gameObject.Mark();
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            foreach (var child in transform.children.ToList()) child.gameObject.Kill();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Engine.roots.Remove(this);
        }

        internal void Awaken()
        {
            if (!activeInHierarchy || Dead) return;
            if (!awoken)
            {
                awoken = true;
                foreach (var mb in components.OfType<MonoBehaviour>().ToList()) mb.DoAwake();
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Awaken();
        }

        internal GameObject Copy(Transform parent, Dictionary<object, object> map)
        {
            var copy = (GameObject)MemberwiseClone();
            copy.awoken = false;
            copy.kept = false;
            map[this] = copy;
            copy.components = new List<Component>();
            foreach (var c in components)
            {
                var cc = c.Clone();
                map[c] = cc;
                copy.Attach(cc);
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parentT = parent;
            if (parent != null) parent.children.Add(copy.transform);
            foreach (var child in transform.children) child.gameObject.Copy(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal override bool Dead { get { return destroyed || (go != null && go.destroyed); } }
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public Component GetComponent(string type) { return go.GetComponent(type); }

        internal virtual Component Clone() { return (Component)MemberwiseClone(); }

        /// <summary>Fields that pointed into the copied hierarchy point into the copy.</summary>
        internal void Remap(Dictionary<object, object> map)
        {
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(this);
                    if (v is Object && map.TryGetValue(v, out var mapped)) f.SetValue(this, mapped);
                }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started, awakeDone;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string method, float time)
        {
            Engine.invokes.Add(new Engine.Timer { target = this, method = method, left = time });
        }

        internal void DoAwake()
        {
            if (awakeDone) return;
            awakeDone = true;
            // Only Awake is sent; Unity also sends OnEnable right after it, and this stub never
            // sends OnEnable or OnDisable.
            Engine.Message(this, "Awake");
        }
    }

    public class ScriptableObject : Object { }

    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }

        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        /// <summary>
        /// Matches only a direct child's name; Unity's Transform.Find also takes a slash-separated
        /// path.
        /// </summary>
        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

        internal Vector3 lossyScale
        {
            get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get
            {
                if (parentT == null) return localPosition;
                return parentT.position + parentT.rotation * Vector3.Scale(localPosition, parentT.lossyScale);
            }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                var s = parentT.lossyScale;
                var p = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform p)
        {
            var pos = position;
            var rot = rotation;
            if (parentT != null) parentT.children.Remove(this);
            else Engine.roots.Remove(go);
            parentT = p;
            if (p != null) p.children.Add(this);
            else Engine.roots.Add(go);
            position = pos;
            rotation = rot;
        }
    }

    public class RectTransform : Transform { }

    /// <summary>The host's side of the engine: scenes, the player loop, input and what it records.</summary>
    public static class Engine
    {
        internal class Timer { public MonoBehaviour target; public string method; public float left; }

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static List<Timer> invokes = new List<Timer>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingLevel;

        public static readonly List<string> Logs = new List<string>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<GUI.Draw> Drawn = new List<GUI.Draw>();
        public static readonly string[] Layers = new string[32];
        public static bool QuitRequested;
        /// <summary>Called with each Debug.Log line, each "scene NAME" and each "open URL".</summary>
        public static Action<string> Output = s => { };

        /// <summary>A fresh start of the program: no scene, object or setting; PlayerPrefs stay, as on disk.</summary>
        public static void Reset()
        {
            roots.Clear(); toDestroy.Clear(); invokes.Clear(); scenes.Clear();
            Logs.Clear(); OpenedUrls.Clear(); Drawn.Clear();
            Array.Clear(Layers, 0, 32);
            Layers[0] = "Default"; Layers[2] = "Ignore Raycast";
            pendingLevel = null; QuitRequested = false;
            Input.Clear();
            Time.time = 0; Time.timeScale = 1;
            Screen.width = 1500; Screen.height = 900; Screen.fullScreen = false;
            Cursor.visible = true; Cursor.lockState = CursorLockMode.None;
            QualitySettings.level = 0; AudioListener.volume = 1;
            Application.absoluteURL = ""; Application.loadedLevelName = "";
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Takes an object and its children out of the scene: found by nothing until instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        public static void LoadNow(string name)
        {
            foreach (var go in roots.Where(g => !g.kept).ToList()) go.Kill();
            var before = new HashSet<GameObject>(roots);
            scenes[name]();
            Application.loadedLevelName = name;
            Output("scene " + name);
            foreach (var go in roots.Where(g => !before.Contains(g)).ToList()) go.Awaken();
        }

        /// <summary>Host: a scene object by name, active or not.</summary>
        public static GameObject FindAny(string name)
        {
            return All().FirstOrDefault(g => g.name == name && !g.Dead);
        }

        internal static void RequestLevel(string name) { pendingLevel = name; }

        internal static IEnumerable<GameObject> All()
        {
            var stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                yield return g;
                for (int i = g.transform.children.Count - 1; i >= 0; i--) stack.Push(g.transform.children[i].gameObject);
            }
        }

        internal static IEnumerable<GameObject> Active()
        {
            return All().Where(g => !g.Dead && g.activeInHierarchy).ToList();
        }

        static List<MonoBehaviour> Live(bool started)
        {
            return Active().SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && !b.marked && !b.Dead && b.started == started).ToList();
        }

        static void Each(string method, bool started)
        {
            foreach (var b in Live(started))
                if (b.enabled && !b.marked && b.go.activeInHierarchy) Message(b, method);
        }

        internal static void Message(MonoBehaviour b, string method)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            // A Start or other message that returns IEnumerator is only invoked and its result
            // dropped, so its body never runs; Unity runs it as a coroutine.
            try { Call(m, b, null); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static object Call(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                return null;
            }
        }

        /// <summary>One frame of the player loop, 0.02 s of game time at timeScale 1.</summary>
        public static void Frame()
        {
            // Every frame is exactly 0.02 s times timeScale, and FixedUpdate runs once per frame
            // while timeScale is above 0, whereas Unity ties frame length to real time and runs
            // FixedUpdate as many times as the fixed step fits.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Live(false))
            {
                b.started = true;
                Message(b, "Start");
            }
            if (Time.timeScale > 0) Each("FixedUpdate", true);
            Each("Update", true);
            foreach (var g in Active())
                foreach (var c in g.components.ToList())
                {
                    if (c.Dead || c.marked) continue;
                    try
                    {
                        if (c is Animator a && a.enabled) a.Advance(Time.deltaTime);
                        if (c is NavMeshAgent n && n.enabled) n.Advance(Time.deltaTime);
                    }
                    catch (Exception e) { Debug.LogException(e); }
                }
            foreach (var t in invokes.ToList())
            {
                t.left -= Time.deltaTime;
                if (t.left > 0) continue;
                invokes.Remove(t);
                if (!t.target.Dead) Message(t.target, t.method);
            }
            Drawn.Clear();
            foreach (var b in Live(true))
            {
                GUI.Begin(b);
                Message(b, "OnGUI");
            }
            foreach (var o in toDestroy.ToList())
            {
                // Destruction here sends no OnDisable or OnDestroy, unlike Unity.
                if (o is GameObject g) g.Kill();
                else
                {
                    o.destroyed = true;
                    var c = (Component)o;
                    c.go.components.Remove(c);
                }
            }
            toDestroy.Clear();
            Input.EndFrame();
            if (pendingLevel != null)
            {
                var name = pendingLevel;
                pendingLevel = null;
                LoadNow(name);
            }
        }
    }
}
