// The engine stand-in's own part (not a Unity API): the scene in memory, the script messages,
// coroutines, Invoke, and StandIn.Host, which runs frames and delivers input and physics contacts
// the way the Unity player would. Nothing is rendered and no physics is simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    /// <summary>Does the engine's part for the start, tests and tries.</summary>
    public static partial class Host
    {
        /// <summary>Seconds of one frame.</summary>
        public static float FrameTime = 0.02f;
        /// <summary>Exceptions thrown by scripts during messages, logged as Unity logs them.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        internal static readonly List<Action> frameHooks = new List<Action>();
        static GameObject pressed;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Starts a fresh, empty scene: every object goes (OnDisable and OnDestroy run, as when a scene unloads,
        /// so scripts let go of static events), the clock and input start again.</summary>
        public static void NewScene()
        {
            foreach (GameObject go in Scene.objects.ToList()) Scene.DestroyNow(go, true);
            Scene.objects.Clear();
            Scene.pending.Clear();
            Coroutines.all.Clear();
            Invokes.all.Clear();
            MainThreadContext.Clear();
            touching.Clear();
            pressed = null;
            Exceptions.Clear();
            Time.Reset();
            Input.Reset();
            UnityEngine.SceneManagement.SceneManager.Reset();
            Application.Reset();
            foreach (var reset in resets) reset();
        }
        internal static readonly List<Action> resets = new List<Action>();

        public static void Frame() => Frame(FrameTime);
        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(FrameTime); }
        /// <summary>Runs frames until this many seconds of game time have passed (real time when the game is paused by timeScale 0).</summary>
        public static void Seconds(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.CeilToInt(seconds / FrameTime - 1E-4f));
            Frames(frames);
        }

        public static void Frame(float dt)
        {
            Time.Advance(dt);
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1E-6f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Scene.Live()) if (b.started) Messages.Call(b, "FixedUpdate");
                foreach (var pair in touching.ToList()) Contact(pair.Item1, pair.Item2, "OnTriggerStay");
                Coroutines.Resume(Coroutines.Phase.Fixed);
            }
            // Start runs only after this frame's fixed steps, and those steps skip behaviours not
            // yet started, so a newly awoken behaviour gets no FixedUpdate in its first frame;
            // Unity runs Start ahead of the physics steps.
            foreach (MonoBehaviour b in Scene.Live())
                if (!b.started && b.awoken) { b.started = true; Messages.Call(b, "Start"); }
            if (pressed != null && Input.GetMouseButton(0)) Send(pressed, "OnMouseDrag");
            foreach (MonoBehaviour b in Scene.Live()) if (b.started) Messages.Call(b, "Update");
            Invokes.Run();
            MainThreadContext.Run();
            Coroutines.Resume(Coroutines.Phase.Update);
            foreach (Action hook in frameHooks.ToList()) hook();
            foreach (MonoBehaviour b in Scene.Live()) if (b.started) Messages.Call(b, "LateUpdate");
            Coroutines.Resume(Coroutines.Phase.EndOfFrame);
            Scene.RunPendingDestroys();
            Input.EndFrame();
        }

        // ---- The mouse on an object (OnMouseDown / OnMouseDrag / OnMouseUp), as the player's raycast would find it.

        public static void MouseDown(GameObject go)
        {
            PointAt(go);
            Input.SetButton(0, true);
            pressed = go;
            Send(go, "OnMouseDown");
            Frame();
        }
        /// <summary>Moves the held mouse to a world position (over the object it drags) and runs a frame.</summary>
        public static void MouseDrag(Vector3 worldPosition)
        {
            Input.mousePosition = WorldToScreen(worldPosition);
            Frame();
        }
        public static void MouseUp()
        {
            // OnMouseUpAsButton is sent below whenever an object was pressed, even after MouseDrag
            // has moved the pointer off it, unlike Unity, which sends it only when the button is
            // released over the same collider it was pressed on.
            Input.SetButton(0, false);
            GameObject go = pressed;
            pressed = null;
            if (go != null)
            {
                Send(go, "OnMouseUp");
                Send(go, "OnMouseUpAsButton");
            }
            Frame();
        }
        /// <summary>A click: press and release on the object.</summary>
        public static void Click(GameObject go) { MouseDown(go); MouseUp(); }
        /// <summary>
        /// Each call here sends OnMouseOver only once and keeps no hover state, unlike Unity, which
        /// sends OnMouseOver every frame for as long as the pointer stays over the collider.
        /// </summary>
        public static void MouseEnter(GameObject go) { PointAt(go); Send(go, "OnMouseEnter"); Send(go, "OnMouseOver"); Frame(); }
        public static void MouseExit(GameObject go) { Send(go, "OnMouseExit"); Frame(); }
        static void PointAt(GameObject go) => Input.mousePosition = WorldToScreen(go.transform.position);
        static Vector3 WorldToScreen(Vector3 p) => Camera.main != null ? Camera.main.WorldToScreenPoint(p) : p;

        // ---- Keys and axes.

        public static void KeyDown(KeyCode key) { Input.SetKey(key, true); }
        public static void KeyUp(KeyCode key) { Input.SetKey(key, false); }
        public static void SetAxis(string axis, float value) => Input.axes[axis] = value;
        public static void SetMousePosition(Vector3 screenPosition) => Input.mousePosition = screenPosition;

        // ---- What the physics engine would report.

        public static void TriggerEnter(Collider a, Collider b) { touching.Add((a, b)); Contact(a, b, "OnTriggerEnter"); }
        public static void TriggerExit(Collider a, Collider b) { touching.Remove((a, b)); touching.Remove((b, a)); Contact(a, b, "OnTriggerExit"); }
        public static void CollisionEnter(Collider a, Collider b) => Collide(a, b, "OnCollisionEnter");
        public static void CollisionExit(Collider a, Collider b) => Collide(a, b, "OnCollisionExit");

        /// <summary>
        /// Contact and Collide report to both colliders' objects whether or not either collider has
        /// a Rigidbody, unlike Unity, where trigger and collision messages need a Rigidbody on at
        /// least one of the two.
        /// </summary>
        static void Contact(Collider a, Collider b, string message)
        {
            if (a == null || b == null) return;
            foreach (GameObject g in Receivers(a)) Messages.Send(g, message, b);
            foreach (GameObject g in Receivers(b)) Messages.Send(g, message, a);
        }
        static void Collide(Collider a, Collider b, string message)
        {
            if (a == null || b == null) return;
            foreach (GameObject g in Receivers(a)) Messages.Send(g, message, new Collision(b, a));
            foreach (GameObject g in Receivers(b)) Messages.Send(g, message, new Collision(a, b));
        }
        static IEnumerable<GameObject> Receivers(Collider c)
        {
            yield return c.gameObject;
            Rigidbody rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != c.gameObject) yield return rb.gameObject;
        }
        static void Send(GameObject go, string message) { if (go != null) Messages.Send(go, message, null); }
    }

    /// <summary>The objects of the scene in memory, and their life cycle.</summary>
    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(UnityEngine.Object target, float time)> pending = new List<(UnityEngine.Object, float)>();

        internal static void Register(GameObject go) => objects.Add(go);

        internal static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToList())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components.ToList())
                        if (c is MonoBehaviour b && !b.destroyed && b.enabled) list.Add(b);
            return list;
        }

        internal static IEnumerable<UnityEngine.Object> Find(Type type, bool includeInactive)
        {
            var roots = objects.Where(g => !g.destroyed && (includeInactive || g.activeInHierarchy)).ToList();
            if (typeof(GameObject).IsAssignableFrom(type)) return roots.Cast<UnityEngine.Object>().ToList();
            return roots.SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).Cast<UnityEngine.Object>().ToList();
        }

        internal static IEnumerable<GameObject> Descendants(GameObject go, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Descendants(child.gameObject, includeInactive)) yield return g;
        }

        internal static GameObject FindByName(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject g in objects.ToList())
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                Transform t = g.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.name == parts[i];
                }
                if (match && (!name.StartsWith("/") || t.parent == null)) return g;
            }
            return null;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { r.m_Type0, r.m_Type1 })
                    if (t != null && go.GetComponent(t) == null) AddComponent(go, t);
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (go.transform is RectTransform || type == typeof(Transform)) return go.transform;
                var rt = new RectTransform();
                Transform old = go.transform;
                rt.localPosition = old.localPosition; rt.localRotation = old.localRotation; rt.localScale = old.localScale;
                rt.parentTransform = old.parentTransform;
                if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = rt;
                foreach (Transform c in old.children) { c.parentTransform = rt; rt.children.Add(c); }
                go.components.Remove(old);
                old.destroyed = true;
                go.components.Insert(0, rt);
                rt.owner = go;
                go.Attach(rt);
                go.components.RemoveAt(go.components.Count - 1);
                return rt;
            }
            var component = (Component)Activator.CreateInstance(type, true);
            go.Attach(component);
            if (component is MonoBehaviour mb && go.activeInHierarchy) Activate(mb);
            return component;
        }

        static void Activate(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Messages.Call(b, "Awake"); }
            if (b.enabled && !b.onEnableCalled && !b.destroyed && b.gameObject.activeInHierarchy) { b.onEnableCalled = true; Messages.Call(b, "OnEnable"); }
        }
        static void Deactivate(MonoBehaviour b, bool stopCoroutines)
        {
            if (b.onEnableCalled) { b.onEnableCalled = false; Messages.Call(b, "OnDisable"); }
            if (stopCoroutines) foreach (Coroutine c in b.coroutines.ToList()) c.Stop();
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    if (nowActive) Activate(b); else Deactivate(b, true);
                }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
        }
        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (b.enabled) Activate(b); else Deactivate(b, false);
        }

        internal static void ScheduleDestroy(UnityEngine.Object obj, float delay) => pending.Add((obj, Time.time + delay));
        internal static void RunPendingDestroys()
        {
            foreach (var p in pending.ToList())
                if (p.time <= Time.time + 1E-6f) { pending.Remove(p); DestroyNow(p.target); }
        }
        internal static void DestroyNow(UnityEngine.Object obj) => DestroyNow(obj, true);
        internal static void DestroyNow(UnityEngine.Object obj, bool callbacks)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject, callbacks);
                foreach (Component c in go.components.ToList()) DestroyComponent(c, callbacks);
                go.destroyed = true;
                go.transform.parentTransform?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component comp)
            {
                // Destroying a Transform is ignored silently in this stub, unlike Unity, which
                // logs an error and keeps the component.
                if (comp is Transform) return;
                DestroyComponent(comp, callbacks);
                comp.gameObject?.components.Remove(comp);
            }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c, bool callbacks)
        {
            if (c is MonoBehaviour b)
            {
                if (callbacks) Deactivate(b, true); else b.StopAllCoroutines();
                Invokes.Cancel(b, null);
                if (callbacks && b.awoken) Messages.Call(b, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static void UnloadScene()
        {
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
        }

        // ---- Instantiate: clones a GameObject with its components and children, references inside it pointing at the clones.

        internal static UnityEngine.Object Clone(UnityEngine.Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                UnityEngine.Object copy = original.CloneObject();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component c) Remap(c, map);
            if (parent != null) root.transform.SetParent(parent, worldStays && !position.HasValue);
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            foreach (GameObject g in Descendants(root, true).ToList()) Register(g);
            if (root.activeInHierarchy) ActivationChanged(root, true);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
        {
            var copy = new GameObject(source.name, true) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) copy.SetActiveSilently(false);
            map[source] = copy;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                var cc = (Component)c.CloneObject();
                cc.owner = null;
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.parentTransform = copy.transform;
                copy.transform.children.Add(cg.transform);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && t.Assembly == typeof(Host).Assembly) continue;
                    object v = f.GetValue(c);
                    if (v is UnityEngine.Object o) { if (map.TryGetValue(o, out var m)) f.SetValue(c, m); }
                    else if (v is Array arr && !(v is string))
                    {
                        var na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is UnityEngine.Object e && map.TryGetValue(e, out var m)) na.SetValue(m, i);
                        f.SetValue(c, na);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) nl.Add(e is UnityEngine.Object eo && map.TryGetValue(eo, out var m) ? m : e);
                        f.SetValue(c, nl);
                    }
                    else if (v is UnityEngine.Events.UnityEventBase ev) f.SetValue(c, ev.CloneEvent());
                }
        }
    }

    /// <summary>Finds and calls script messages by name, private or public, as Unity does.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (cache.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && (x.GetParameters().Length == args || (args == 1 && x.GetParameters().Length == 0)));
            return cache[key] = m;
        }

        internal static bool Call(UnityEngine.Object target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null) return false;
            Invoke(target, m, m.GetParameters().Length == 0 ? new object[0] : args);
            return true;
        }

        internal static object Invoke(UnityEngine.Object target, MethodInfo m, object[] args)
        {
            MainThreadContext.Install();
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator e && target is MonoBehaviour b) return Coroutines.Start(b, e, m.Name);
                return result;
            }
            catch (TargetInvocationException ex)
            {
                Host.Exceptions.Add(ex.InnerException);
                Debug.LogException(ex.InnerException);
                return null;
            }
        }

        /// <summary>SendMessage: calls the method on every MonoBehaviour of the object that has it.</summary>
        internal static bool Send(GameObject go, string name, object value)
        {
            bool found = false;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    MethodInfo m = Find(b.GetType(), name, value == null ? 0 : 1);
                    if (m == null) continue;
                    found = true;
                    if (!b.enabled && name.StartsWith("OnMouse")) continue;
                    Invoke(b, m, m.GetParameters().Length == 0 ? new object[0] : new[] { value });
                }
            return found;
        }
    }

    /// <summary>Coroutines, advanced on the stand-in's clock.</summary>
    internal static class Coroutines
    {
        internal enum Phase { Fixed, Update, EndOfFrame }
        internal static readonly List<Coroutine> all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine(owner, routine, methodName);
            owner.coroutines.Add(c);
            all.Add(c);
            c.Step();
            return c;
        }

        internal static void Resume(Phase phase)
        {
            foreach (Coroutine c in all.ToList())
            {
                if (c.done) { all.Remove(c); continue; }
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.Stop(); all.Remove(c); continue; }
                if (c.Ready(phase)) c.Step();
                if (c.done) all.Remove(c);
            }
        }
    }

    /// <summary>Invoke.</summary>
    internal static class Invokes
    {
        internal class Entry { public MonoBehaviour target; public string method; public float time; }
        internal static readonly List<Entry> all = new List<Entry>();

        internal static void Add(MonoBehaviour target, string method, float delay)
            => all.Add(new Entry { target = target, method = method, time = Time.time + delay });
        internal static void Cancel(MonoBehaviour target, string method) => all.RemoveAll(e => e.target == target && (method == null || e.method == method));

        internal static void Run()
        {
            foreach (Entry e in all.ToList())
            {
                if (!all.Contains(e)) continue;
                if (e.target == null) { all.Remove(e); continue; }
                if (e.time > Time.time + 1E-6f) continue;
                all.Remove(e);
                if (!Messages.Call(e.target, e.method)) Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
            }
        }
    }
}

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        int yieldFrame;
        float yieldTime;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; this.methodName = methodName;
            stack.Push(routine);
        }
        internal bool Runs(IEnumerator e) => stack.Contains(e);
        internal void Stop() { done = true; owner?.coroutines.Remove(this); }

        internal bool Ready(StandIn.Coroutines.Phase phase)
        {
            switch (waitingOn)
            {
                case WaitForEndOfFrame _: return phase == StandIn.Coroutines.Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == StandIn.Coroutines.Phase.Fixed;
            }
            if (phase != StandIn.Coroutines.Phase.Update || Time.frameCount <= yieldFrame) return false;
            switch (waitingOn)
            {
                case WaitForSeconds w: return Time.time >= yieldTime + w.seconds - 1E-5f;
                case Coroutine c: return c.done;
                case CustomYieldInstruction y: return !y.keepWaiting;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }

        internal void Step()
        {
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex)
                {
                    StandIn.Host.Exceptions.Add(ex);
                    Debug.LogException(ex);
                    Stop();
                    return;
                }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { stack.Push(nested); continue; }
                waitingOn = y;
                yieldFrame = Time.frameCount;
                yieldTime = Time.time;
                if (y is Coroutine c && c.done) continue;
                return;
            }
            if (stack.Count == 0) Stop();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone starts true, so a new operation counts as finished and any handler added to
        /// completed runs at once, unless stub code sets it false and later calls Complete; in
        /// Unity, isDone becomes true only when the real operation ends.
        /// </summary>
        public bool isDone { get; internal set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else completedHandlers += value; }
            remove { completedHandlers -= value; }
        }
        Action<AsyncOperation> completedHandlers;
        internal void Complete() { isDone = true; completedHandlers?.Invoke(this); }
    }
}
