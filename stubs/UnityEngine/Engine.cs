// Stands in for the Unity engine: the host's loop of frames, time, input, coroutines and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        internal static List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        internal static string pending;
        static List<(IEnumerator routine, float due)> waits = new List<(IEnumerator, float)>();
        static Action<string> build;

        // The program starts: time from 0, no key held, the first scene loaded.
        public static void Run(Action<string> sceneBuilder, string firstScene)
        {
            build = sceneBuilder;
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.held = Input.last = new KeyCode[0];
            Load(firstScene);
        }

        static void Load(string name)
        {
            objects.Clear();
            destroys.Clear();
            waits.Clear();
            pending = null;
            sceneName = name;
            build(name);
            Begin();
        }

        // Start, once, for each behaviour on an active object that has not started yet.
        static List<MonoBehaviour> Begin()
        {
            var all = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // Start is sent whatever the enabled flag, unlike Unity, which waits until the script
            // is enabled.
            foreach (var m in all.Where(m => !m.started))
            {
                m.started = true;
                Send(m, "Start");
            }
            return all;
        }

        public static void Frame(params KeyCode[] keys)
        {
            Input.last = Input.held;
            Input.held = keys;
            Time.time += Time.deltaTime;
            // Update goes to every behaviour on an active object whatever its enabled flag, unlike
            // Unity, which skips disabled behaviours.
            foreach (var m in Begin())
                if (m.gameObject.activeSelf) Send(m, "Update");
            foreach (var w in waits.Where(w => w.due <= Time.time).ToList())
            {
                waits.Remove(w);
                Resume(w.routine);
            }
            EndOfFrame();
        }

        // The physics' part: the scripts on a get OnTriggerEnter2D with the collider that touched it.
        public static void Touch(GameObject a, Collider2D other)
        {
            // Neither collider's enabled flag nor a's activeSelf is checked, unlike Unity, where a
            // disabled collider raises no trigger.
            foreach (var m in a.components.OfType<MonoBehaviour>()) Send(m, "OnTriggerEnter2D", other);
            EndOfFrame();
        }

        public static void Click(UI.Button button)
        {
            button.onClick.Invoke();
            EndOfFrame();
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) waits.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        static void EndOfFrame()
        {
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                objects.Remove(d.obj);
            }
            if (pending != null) Load(pending);
        }

        static void Send(MonoBehaviour m, string message, params object[] args)
        {
            m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
        }
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1f;
        /// <summary>
        /// Fixed 0.02 s a frame times timeScale, where Unity measures each frame.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode { A, D, E, Space }

    public static class Input
    {
        internal static KeyCode[] held = new KeyCode[0], last = new KeyCode[0];

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
    }
}
