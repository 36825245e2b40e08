// Stand-in for the engine's player loop, the host's side of stubs/UnityEngine.cs: it plays one
// frame as Unity does, and on a level load drops the scene and has the host build the next one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<int> BuildLevel;
        // What the last OnGUI pass drew: textures, buttons by style and label texts.
        public static readonly List<string> drawn = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes =
            new List<(MonoBehaviour behaviour, string method, float time)>();
        internal static KeyCode keyDown;
        internal static (float x, float y)? click;
        internal static int? levelToLoad;

        public static void LoadLevel(int index)
        {
            objects.Clear();
            invokes.Clear();
            levelToLoad = null;
            Application.loadedLevel = index;
            BuildLevel(index);
            StartNew();
        }

        // The key press and the click hold for this frame only.
        public static void Frame(float seconds, KeyCode key = KeyCode.None, (float x, float y)? clickAt = null)
        {
            keyDown = key;
            click = clickAt;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            StartNew();
            foreach (MonoBehaviour behaviour in Enabled())
            {
                Send(behaviour, "Update");
            }
            var due = invokes.FindAll(i => i.time <= Time.time);
            invokes.RemoveAll(i => i.time <= Time.time);
            foreach (var invoke in due)
            {
                Send(invoke.behaviour, invoke.method);
            }
            drawn.Clear();
            foreach (MonoBehaviour behaviour in Enabled())
            {
                Send(behaviour, "OnGUI");
            }
            keyDown = KeyCode.None;
            click = null;
            if (levelToLoad.HasValue)
            {
                LoadLevel(levelToLoad.Value);
            }
        }

        // Start runs once for each new enabled behaviour, before its first Update.
        static void StartNew()
        {
            foreach (MonoBehaviour behaviour in Enabled().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        static List<MonoBehaviour> Enabled()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        internal static void Send(MonoBehaviour behaviour, string message)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            behaviour?.GetType().GetMethod(message, flags)?.Invoke(behaviour, null);
        }
    }
}
