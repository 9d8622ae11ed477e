// Stand-in for the Unity engine's player loop (UnityEngine is not available here).
// It keeps the scene's objects, runs Awake and Start, and then, frame by frame in real time,
// Update, OnGUI, due Invoke calls and coroutines, catching and logging what a script throws.
// One difference from Unity: a script whose object is activated later gets Awake and Start
// inside SetActive(true), not at the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static bool Building;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static string nextScene;

        /// <summary>The scene built last.</summary>
        public static string Scene { get; private set; }

        internal static double Time => clock.Elapsed.TotalSeconds;

        /// <summary>The start registers a builder for each scene that LoadScene may name.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        internal static void LoadScene(string name) => nextScene = name;

        public static void Frame()
        {
            foreach (var script in Running()) Call(script, "Update");
            foreach (var script in Running()) Call(script, "OnGUI");
            foreach (var invocation in invocations.ToList())
            {
                if (invocation.Cancelled || invocation.Due > Time) continue;
                if (invocation.Interval < 0) invocations.Remove(invocation);
                else invocation.Due += invocation.Interval;
                Call(invocation.Script, invocation.Method);
            }
            foreach (var routine in routines.ToList())
            {
                if (routine.Resume <= Time && routines.Contains(routine)) Step(routine);
            }
            Input.EndFrame();
            if (nextScene != null) SwitchScene();
        }

        /// <summary>Sends a message to every script of every active object, as Unity does for OnApplicationPause.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (var script in Running()) Call(script, method, args);
        }

        public static void Send(GameObject target, string method, params object[] args)
        {
            foreach (var script in target.Scripts.ToList()) Call(script, method, args);
        }

        /// <summary>Runs a handler the way Unity runs script code: an exception is logged and the game goes on.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        static void SwitchScene()
        {
            var name = Scene = nextScene;
            nextScene = null;
            Objects.Clear();
            invocations.Clear();
            routines.Clear();
            Building = true;
            try { scenes[name](); }
            finally { Building = false; }
            Awaken(Objects.SelectMany(o => o.Scripts).ToList());
        }

        static IEnumerable<MonoBehaviour> Running() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Scripts).Where(s => s.Started).ToList();

        /// <summary>Awake on every script of objects now active that has not had it, then Start on each.</summary>
        internal static void Awaken(List<MonoBehaviour> scripts)
        {
            if (Building) return;
            var fresh = scripts.Where(s => !s.Started).ToList();
            foreach (var script in fresh.Where(s => !s.Awoken && s.gameObject.activeInHierarchy))
            {
                script.Awoken = true;
                Call(script, "Awake");
            }
            foreach (var script in fresh.Where(s => s.Awoken && !s.Started && s.gameObject.activeInHierarchy))
            {
                script.Started = true;
                Call(script, "Start");
            }
        }

        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var method = Find(script.GetType(), name, args.Length);
            if (method == null) return;
            try { method.Invoke(script, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name + parameters), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            }
            return methods[(type, name + parameters)] = found;
        }

        static void Report(Exception e)
        {
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        internal static void Invoke(MonoBehaviour script, string method, float delay, float interval) =>
            invocations.Add(new Invocation { Script = script, Method = method, Due = Time + delay, Interval = interval });

        internal static void CancelInvoke(MonoBehaviour script)
        {
            foreach (var invocation in invocations.Where(i => i.Script == script)) invocation.Cancelled = true;
            invocations.RemoveAll(i => i.Script == script);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour script, IEnumerator routine)
        {
            var started = new Routine { Script = script, Body = routine };
            routines.Add(started);
            Step(started);
            return started;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour script, string name)
        {
            var method = Find(script.GetType(), name, 0);
            return StartCoroutine(script, (IEnumerator)method.Invoke(script, null));
        }

        internal static void StopCoroutines(GameObject root)
        {
            routines.RemoveAll(r => r.Script.transform.IsUnder(root.transform));
        }

        static void Step(Routine routine)
        {
            try
            {
                if (!routine.Body.MoveNext()) { routines.Remove(routine); return; }
                routine.Resume = routine.Body.Current is WaitForSeconds wait ? Time + wait.Seconds : 0;
            }
            catch (Exception e)
            {
                routines.Remove(routine);
                Report(e);
            }
        }

        class Invocation
        {
            public MonoBehaviour Script;
            public string Method;
            public double Due;
            public float Interval;
            public bool Cancelled;
        }

        class Routine : Coroutine
        {
            public MonoBehaviour Script;
            public IEnumerator Body;
            public double Resume;
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the current scene's objects go and the next scene is built.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
