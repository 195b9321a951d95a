// Stand-in for UnityEngine (engine): the player loop on one thread, MonoBehaviour messages, coroutines and time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal enum Lifecycle { Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy }

    public static partial class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Action<string, Object>> resources = new Dictionary<string, Action<string, Object>>();
        static readonly Dictionary<Type, Action<Component>> prefabs = new Dictionary<Type, Action<Component>>();
        static readonly List<Action> posted = new List<Action>();
        static readonly List<Func<bool>> ticks = new List<Func<bool>>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<Type, MethodInfo[]> messages = new Dictionary<Type, MethodInfo[]>();

        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void RegisterResources(string folder, Action<string, Object> fill) { resources[folder] = fill; }
        // What the prefab of a component the code adds itself holds beyond the wired fields: the host's function fills each one added.
        public static void RegisterPrefab<T>(Action<T> fill) where T : Component { prefabs[typeof(T)] = c => fill((T)c); }
        internal static void FillPrefab(Component c) { Action<Component> fill; if (prefabs.TryGetValue(c.GetType(), out fill)) fill(c); }
        public static void Post(Action action) { lock (posted) posted.Add(action); }
        public static void EveryFrame(Func<bool> tick) { lock (ticks) ticks.Add(tick); }
        public static IEnumerable<GameObject> Roots() { return objects.Where(g => g.transform.parent == null).ToArray(); }

        public static void RunFrame()
        {
            Time.BeginFrame();
            Action[] actions;
            lock (posted) { actions = posted.ToArray(); posted.Clear(); }
            foreach (var a in actions) Guard(a);
            var now = behaviours.ToArray();
            foreach (var b in now) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call(Lifecycle.Start); }
            foreach (var b in now) if (b.started && b.isActiveAndEnabled) b.Call(Lifecycle.Update);
            StepCoroutines(false);
            Func<bool>[] current;
            lock (ticks) current = ticks.ToArray();
            foreach (var t in current)
            {
                bool more = false;
                Guard(() => more = t());
                if (!more) lock (ticks) ticks.Remove(t);
            }
            foreach (var b in now) if (b.started && b.isActiveAndEnabled) b.Call(Lifecycle.LateUpdate);
            StepCoroutines(true);
            for (var due = Due(); due.Length > 0; due = Due()) foreach (var o in due) o.DestroyNow();
            behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done);
        }

        public static void Run(double seconds, Func<bool> until = null)
        {
            var sw = Stopwatch.StartNew();
            while (!QuitRequested && sw.Elapsed.TotalSeconds < seconds && (until == null || !until())) Frame();
        }

        public static bool RunUntil(Func<bool> condition, double timeoutSeconds)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (QuitRequested || sw.Elapsed.TotalSeconds >= timeoutSeconds) return false;
                Frame();
            }
            return true;
        }

        public static void Reset()
        {
            foreach (var g in Roots()) g.DestroyNow();
            lock (posted) posted.Clear();
            lock (ticks) ticks.Clear();
            destroys.Clear();
            behaviours.Clear();
            coroutines.Clear();
            SceneManager.ResetScenes();
            QuitRequested = false;
        }

        static void Frame()
        {
            var sw = Stopwatch.StartNew();
            RunFrame();
            // When targetFrameRate is zero or below, frames are paced at 60 per second; Unity
            // instead reads -1 as the platform's default rate, which on desktop is not capped this
            // way.
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            int wait = (int)(1000.0 / rate - sw.Elapsed.TotalMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }

        static Object[] Due()
        {
            var due = destroys.Where(d => d.Value <= Time.timeAsDouble).Select(d => d.Key).ToArray();
            destroys.RemoveAll(d => d.Value <= Time.timeAsDouble);
            return due;
        }

        internal static void ScheduleDestroy(Object o, float t) { destroys.Add(new KeyValuePair<Object, double>(o, Time.timeAsDouble + t)); }

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
        }

        internal static MethodInfo[] Messages(Type type)
        {
            MethodInfo[] found;
            if (messages.TryGetValue(type, out found)) return found;
            var names = Enum.GetNames(typeof(Lifecycle));
            found = new MethodInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
                for (var t = type; t != null && t != typeof(MonoBehaviour) && found[i] == null; t = t.BaseType)
                    found[i] = t.GetMethod(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return messages[type] = found;
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (!c.done && (c.wait is WaitForEndOfFrame) == endOfFrame && (endOfFrame ? c.endStep : c.step) < Time.frameCount && c.Ready()) c.Step(endOfFrame);
            }
        }
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void Call(Lifecycle which)
        {
            var m = EngineLoop.Messages(GetType())[(int)which];
            if (which == Lifecycle.Awake) EngineLoop.behaviours.Add(this);
            if (m == null) return;
            EngineLoop.Guard(() =>
            {
                var routine = m.Invoke(this, null) as IEnumerator;
                if (routine != null) StartCoroutine(routine);
            });
        }

        internal override void Disable()
        {
            base.Disable();
            if (!gameObject.activeInHierarchy || destroyed) StopAllCoroutines();
        }

        internal override void OnDestroyed()
        {
            StopAllCoroutines();
            base.OnDestroyed();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in EngineLoop.coroutines) if (c.owner == this && c.Runs(routine)) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in EngineLoop.coroutines) if (c.owner == this) c.done = true; }
    }

    public partial class YieldInstruction { }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal bool done;
        internal int step, endStep;
        double until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

        internal bool Ready()
        {
            if (wait is WaitForSeconds) return Time.timeAsDouble >= until;
            if (wait is WWW) return ((WWW)wait).isDone;
            if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
            if (wait is Coroutine) return ((Coroutine)wait).done;
            return true;
        }

        internal void Step(bool endOfFrame = false)
        {
            step = Time.frameCount;
            if (endOfFrame) endStep = step;
            wait = null;
            while (!done && stack.Count > 0)
            {
                var top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (done) return;
                if (!moved) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                wait = y;
                if (y is WaitForSeconds) until = Time.timeAsDouble + ((WaitForSeconds)y).seconds;
                return;
            }
            done = true;
        }
    }

    public static partial class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double last, now, scaled;
        static float scale = 1f;

        internal static double timeAsDouble { get { return scaled; } }
        public static float time { get { return (float)scaled; } }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get { return (float)now; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static float timeScale { get { return scale; } set { scale = value; } }
        public static int frameCount { get; private set; }

        internal static void BeginFrame()
        {
            now = clock.Elapsed.TotalSeconds;
            // There is no cap like Unity's Time.maximumDeltaTime, so a stall passes through whole:
            // a 2 s gap between frames gives deltaTime 2 at timeScale 1, where Unity would cap it
            // near a third of a second. The first frame's delta is the time since this clock
            // started.
            unscaledDeltaTime = (float)(now - last);
            last = now;
            deltaTime = unscaledDeltaTime * scale;
            scaled += deltaTime;
            frameCount++;
        }
    }
}
