// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
// Engine is the player loop that the host example drives: scenes, frames, input, lifecycle messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static bool suspendLifecycle;
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static int pendingScene = -1, pendingDelay;
        static AsyncOperation pendingOperation;
        static float fixedTime;
        internal static int sceneIndex = -1;

        /// <summary>Set when the game calls Application.Quit; the host stops on it.</summary>
        public static bool quitRequested;

        class Timer { public MonoBehaviour owner; public string method; public float at, repeat; }

        public static void RegisterScene(int buildIndex, string name, Action build) { scenes[buildIndex] = (name, build); }
        internal static int SceneIndex(string name)
        {
            foreach (var s in scenes) if (s.Value.name == name) return s.Key;
            throw new ArgumentException("Scene '" + name + "' is not in the build");
        }
        internal static string SceneName(int index) { return scenes.TryGetValue(index, out var s) ? s.name : null; }

        internal static void Register(GameObject go) { objects.Add(go); }

        /// <summary>Destroys every object (OnDisable, OnDestroy) and drops timers and pending loads: a fresh player (tests start each case with it).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); toDestroy.Clear(); timers.Clear();
            pendingScene = -1; pendingOperation = null; sceneIndex = -1; quitRequested = false;
            Time.Reset(); Input.Reset(); fixedTime = 0f;
        }

        /// <summary>Loads a scene at once, as the player does with scene 0 at launch.</summary>
        public static void LoadNow(int index) { DoLoad(index); }

        internal static void RequestLoad(int index, int delay, AsyncOperation operation)
        {
            if (!scenes.ContainsKey(index)) throw new ArgumentException("Scene " + index + " is not in the build");
            pendingScene = index; pendingDelay = delay; pendingOperation = operation;
        }

        static void DoLoad(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad && !go.destroyed) DestroyNow(go);
            sceneIndex = index;
            int first = objects.Count;
            suspendLifecycle = true;
            try { scenes[index].build(); }
            finally { suspendLifecycle = false; }
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (go.transform.parent == null) Refresh(go);
        }

        /// <summary>Brings each script below go in line with its object's state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            if (suspendLifecycle || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                bool active = go.activeInHierarchy;
                if (active && !mb.awoken) { mb.awoken = true; mb.Call("Awake"); }
                bool want = go.activeInHierarchy && mb.enabledSelf && !mb.destroyed && !go.destroyed;
                if (want && !mb.live) { mb.live = true; mb.Call("OnEnable"); }
                else if (!want && mb.live) { mb.live = false; mb.Call("OnDisable"); }
                if (!go.activeInHierarchy) mb.StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void ScheduleDestroy(Object obj) { if (!toDestroy.Contains(obj)) toDestroy.Add(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.live) { mb.live = false; mb.Call("OnDisable"); }
                    if (mb.awoken) mb.Call("OnDestroy");
                    mb.StopAllCoroutines();
                    timers.RemoveAll(t => t.owner == mb);
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / Time.frameLength - 1e-4));
            for (int i = 0; i < frames && !quitRequested; i++) Frame();
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && mb.live) { mb.started = true; mb.Call("Start"); }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedTime -= Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in Live()) if (mb.live && mb.started) mb.Call("FixedUpdate");
                Physics2D.Step();
                Physics.Step();
                StepCoroutines("fixed");
            }
            Input.SendMouseEvents();
            foreach (MonoBehaviour mb in Live()) if (mb.live && mb.started) mb.Call("Update");
            foreach (Timer t in timers.OrderBy(t => t.at).ToArray())
            {
                if (t.at > Time.time || !timers.Contains(t)) continue;
                if (t.repeat < 0f) timers.Remove(t); else t.at += Math.Max(t.repeat, Time.frameLength);
                if (!t.owner.destroyed) t.owner.Call(t.method);
            }
            StepCoroutines("update");
            foreach (MonoBehaviour mb in Live()) if (mb.live && mb.started) mb.Call("LateUpdate");
            foreach (UI.GridLayoutGroup grid in Physics.Live<UI.GridLayoutGroup>().ToArray()) if (grid.enabled) grid.Layout();
            StepCoroutines("end");
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            if (pendingScene >= 0 && pendingDelay-- <= 0)
            {
                int index = pendingScene;
                AsyncOperation op = pendingOperation;
                pendingScene = -1; pendingOperation = null;
                DoLoad(index);
                if (op != null) op.isDone = true;
            }
        }

        static MonoBehaviour[] Live() { return behaviours.Where(b => !b.destroyed).ToArray(); }

        static void StepCoroutines(string phase)
        {
            foreach (MonoBehaviour mb in Live())
                foreach (Coroutine c in mb.coroutines.ToArray())
                    if (!c.done && !mb.destroyed && c.Ready(phase)) c.Step();
        }
    }
}
