// A stand-in for the Unity engine, written from its callers: the player loop that the host calls
// once a frame (Engine.Step), time, input fed by the host, scene loading and prefs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The scene builders that the host registers by build index.
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int pendingLevel = -1;
        internal static bool pendingAdditive;
        internal static double time;
        internal static int frameCount;

        // Empties the scene and every setting, for a new run.
        public static void Reset()
        {
            GameObject.scene.Clear();
            scenes.Clear();
            pendingLevel = -1;
            time = 0;
            frameCount = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Application.loadedLevel = 0;
            Application.streamProgress.Clear();
            PlayerPrefs.values.Clear();
            Input.SetTouches();
            Input.SetMouse(Vector3.zero, false);
            Input.NextFrame();
            Input.buttons.Clear();
            Physics.touching.Clear();
        }

        // One frame: Awake and Start where due, FixedUpdate and contacts (while time runs),
        // Update, coroutines, LateUpdate; a level asked for during the frame loads at its end.
        public static void Step(float dt)
        {
            LoadPending();
            frameCount++;
            Input.NextFrame();
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all)
                if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
            foreach (MonoBehaviour b in all)
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            if (Time.deltaTime > 0)
            {
                Call(all, "FixedUpdate");
                Physics.Contacts();
            }
            Call(all, "Update");
            foreach (MonoBehaviour b in all)
                if (b.gameObject.activeInHierarchy)
                    foreach (Routine r in b.routines.ToArray())
                        if (!r.done && r.frame < frameCount && time >= r.wakeAt - 1e-6) r.Resume();
            foreach (MonoBehaviour b in all) b.routines.RemoveAll(r => r.done);
            Call(all, "LateUpdate");
            LoadPending();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.scene.ToArray())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        static void Call(List<MonoBehaviour> all, string message)
        {
            foreach (MonoBehaviour b in all)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy && GameObject.scene.Contains(b.gameObject))
                    Send(b, message);
        }

        // Calls the method of that name, public or private, as Unity's messages do.
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void LoadPending()
        {
            if (pendingLevel < 0) return;
            int level = pendingLevel;
            pendingLevel = -1;
            if (!pendingAdditive)
            {
                GameObject.scene.Clear();
                Physics.touching.Clear();
                Application.loadedLevel = level;
            }
            Action build;
            if (scenes.TryGetValue(level, out build)) build();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;

        public static float time { get { return (float)Engine.time; } }
    }

    public static class Application
    {
        public static int loadedLevel;
        // The host may hold a level's stream progress below 1, as a web build streaming it would.
        public static Dictionary<int, float> streamProgress = new Dictionary<int, float>();

        public static void LoadLevel(int index) { Engine.pendingLevel = index; Engine.pendingAdditive = false; }
        public static void LoadLevelAdditive(int index) { Engine.pendingLevel = index; Engine.pendingAdditive = true; }

        public static float GetStreamProgressForLevel(int levelIndex)
        {
            float progress;
            return streamProgress.TryGetValue(levelIndex, out progress) ? progress : 1f;
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Resources
    {
        // The project ships no art: a blank placeholder object named after the path, kept out of
        // the scene as an asset is.
        public static Object Load(string path)
        {
            GameObject placeholder = new GameObject(path);
            GameObject.scene.Remove(placeholder);
            return placeholder;
        }
    }

    // The console is the host's: the scripts' log lines are dropped.
    public static class Debug
    {
        public static void Log(object message) { }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 800;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;

        public Touch(float x, float y, TouchPhase phase) { position = new Vector2(x, y); deltaPosition = new Vector2(0, 0); this.phase = phase; }
    }

    public static class Input
    {
        static bool mouseHeld, heldLastFrame, downThisFrame;
        internal static Dictionary<string, bool> buttons = new Dictionary<string, bool>();

        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled;

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // The host's side: the touches and the mouse held for the next frames.
        public static void SetTouches(params Touch[] held) { touches = held; }
        public static void SetMouse(Vector3 position, bool held) { mousePosition = position; mouseHeld = held; }
        public static void SetButton(string buttonName, bool held) { buttons[buttonName] = held; }

        internal static void NextFrame() { downThisFrame = mouseHeld && !heldLastFrame; heldLastFrame = mouseHeld; }

        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return downThisFrame; }

        public static bool GetButton(string buttonName) { bool held; return buttons.TryGetValue(buttonName, out held) && held; }
        public static float GetAxis(string axisName) { return 0f; }
    }
}
