// Stand-in for the engine's player loop: Awake/OnEnable on activation, and a frame step that
// runs Start, FixedUpdate, physics, Update, coroutines, LateUpdate and end-of-frame Destroy.
// `Engine.Step()` is what the host program and the tests call; the real engine has no such member.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<(float at, Object obj)> delayedDestroy = new List<(float, Object)>();
        internal static Scene activeScene = new Scene("Main", 0);
        internal static Scene dontDestroyScene = new Scene("DontDestroyOnLoad", -1);
        /// <summary>Physics step hook set by the physics stand-in.</summary>
        internal static Action physicsStep = () => Physics.Simulate();

        /// <summary>Marks a GameObject hierarchy as an asset (a prefab): in no scene, never awake.</summary>
        public static void MakeAsset(GameObject go)
        {
            if (go.activeInHierarchy && !IsAsset(go)) Deactivate(go);
            // detached by hand: SetParent would wake up a child of an inactive parent on its way out
            Transform t = go.transform;
            if (t.parentField != null) { t.parentField.children.Remove(t); t.parentField = null; }
            go.scene = default;
        }
        public static bool IsAsset(GameObject go) => !go.transform.root.gameObject.scene.IsValid();

        internal static bool InScene(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go == null) return false;
            return go.transform.root.gameObject.scene.IsValid() && go.activeInHierarchy && (!(o is Behaviour b) || b.enabled);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Find(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (Type x = t; x != null && m == null; x = x.BaseType)
                m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
            return methods[(t, name)] = m;
        }

        internal static bool Has(MonoBehaviour mb, string name) => Find(mb.GetType(), name) != null;

        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator)) mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
                return null;
            }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken || IsAsset(mb.gameObject)) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && mb.gameObject && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (IsAsset(go)) return;
            foreach (GameObject g in go.SelfAndDescendants(false).ToList())
                foreach (Component c in g.components.ToList())
                {
                    if (!(c is MonoBehaviour mb) || !c) continue;
                    if (!mb.awoken) Awaken(mb);
                    else if (mb.enabled) Call(mb, "OnEnable");
                }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in go.SelfAndDescendants(true).ToList())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                    if (mb.awoken && mb.enabled) { Call(mb, "OnDisable"); mb.StopAllCoroutines(); }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyComponent(c);
                if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
            Object.live.Remove(obj);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
            }
            c.destroyed = true;
            Object.live.Remove(c);
        }

        static List<MonoBehaviour> Behaviours() =>
            Object.live.OfType<MonoBehaviour>().Where(mb => mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && !IsAsset(mb.gameObject)).ToList();

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Step()
        {
            foreach (var mb in Behaviours())
                if (!mb.started && mb && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }

            // Time advances by one fixed step per frame, and FixedUpdate below runs exactly once
            // per Step; in Unity the fixed step runs zero or more times per frame to catch up with
            // the time that has passed.
            Time.fixedTime += Time.fixedDeltaTime * Time.timeScale;
            foreach (var mb in Behaviours()) if (mb && mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
            physicsStep?.Invoke();
            foreach (var mb in Behaviours()) if (mb) Resume(mb, c => c.Waiting is WaitForFixedUpdate);

            Time.time += Time.deltaTime;
            // Unscaled time grows by fixedDeltaTime each frame rather than by measured real time
            // as in Unity, so a WaitForSecondsRealtime of 0.1 s ends after about 5 frames with the
            // default 0.02.
            Time.unscaledTime += Time.fixedDeltaTime;
            Time.frameCount++;
            foreach (var mb in Behaviours())
            {
                if (!mb || !mb.isActiveAndEnabled) continue;
                Call(mb, "Update");
            }
            foreach (var mb in Behaviours()) if (mb) Resume(mb, c => !(c.Waiting is WaitForFixedUpdate) && !(c.Waiting is WaitForEndOfFrame));
            foreach (var mb in Behaviours()) if (mb && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
            foreach (var mb in Behaviours()) if (mb) Resume(mb, c => c.Waiting is WaitForEndOfFrame);

            foreach (var d in delayedDestroy.Where(d => d.at <= Time.time).ToList()) { delayedDestroy.Remove(d); pendingDestroy.Add(d.obj); }
            while (pendingDestroy.Count > 0)
            {
                // What OnDestroy asks to destroy goes too, in this frame.
                var batch = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        /// <summary>Runs frames until the condition holds or the bound is reached; true when it held.</summary>
        public static bool StepUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Step();
            }
            return done();
        }

        public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }

        static void Resume(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in mb.coroutines.ToList())
                if (!c.done && which(c) && mb.coroutines.Contains(c)) c.Tick();
        }
    }

    public partial class YieldInstruction { }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public partial class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.unscaledTime + time; }
        public override bool keepWaiting => Time.unscaledTime < until;
    }
    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed partial class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed partial class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        internal readonly IEnumerator Routine;
        internal object Waiting;
        internal Coroutine Parent;
        float waitUntil;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; Routine = routine; }

        internal void Tick()
        {
            if (done) return;
            switch (Waiting)
            {
                case WaitForSeconds _ when Time.time < waitUntil: return;
                case IEnumerator nested when !(nested is CustomYieldInstruction):
                    return; // a nested routine resumes us when it ends
                case CustomYieldInstruction cy when cy.keepWaiting: return;
                case Coroutine other when !other.done: return;
            }
            Advance();
        }

        internal void Advance()
        {
            bool more;
            try { more = Routine.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); more = false; }
            if (!more) { Finish(); return; }
            Waiting = Routine.Current;
            switch (Waiting)
            {
                case WaitForSeconds w: waitUntil = Time.time + w.seconds; break;
                case CustomYieldInstruction cy: if (!cy.keepWaiting) { } break;
                case IEnumerator nested:
                    var child = new Coroutine(owner, nested) { Parent = this };
                    owner.coroutines.Add(child);
                    child.Advance();
                    break;
            }
        }

        void Finish()
        {
            done = true;
            owner.coroutines.Remove(this);
            if (Parent != null) { Parent.Waiting = null; Parent.Advance(); }
        }
    }

    public static partial class Time
    {
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        /// <summary>
        /// deltaTime here is fixedDeltaTime times timeScale, a fixed value, whereas Unity measures
        /// it from the previous frame; with the defaults every frame lasts 0.02 s, and at timeScale
        /// 0 Time.time stops.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
        public static float time { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static partial class Debug
    {
        /// <summary>Every line logged, in order, with its type: what the host program prints.</summary>
        public static readonly List<(LogType type, string text)> Lines = new List<(LogType, string)>();
        public static bool echo = true;
        static void Add(LogType t, object m)
        {
            string s = m?.ToString() ?? "Null";
            Lines.Add((t, s));
            if (echo) Console.WriteLine((t == LogType.Log ? "" : "[" + t + "] ") + s);
        }
        public static void Log(object message) => Add(LogType.Log, message);
        public static void LogError(object message) => Add(LogType.Error, message);
        public static void LogException(Exception exception) => Add(LogType.Exception, exception.ToString());
    }
}
