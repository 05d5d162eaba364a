// Plain stand-in for the Unity engine: frames, coroutines, input, raycasts, screen, application
// and saved preferences. Host is the engine's side that the start drives: it holds the scene's
// objects and the level list, runs frames and feeds clicks and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<Action> levels = new List<Action>();
        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<(string control, string label, Rect rect)> drawn = new List<(string, string, Rect)>();
        public static bool quit;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(string name, int superSize)> screenshots = new List<(string, int)>();
        internal static int? pendingLevel;
        internal static bool pendingQuit;
        internal static Vector3? click;
        internal static bool clickUsed;
        internal static KeyCode? key;

        /// <summary>True while a coroutine waits on a frame (not on WaitForSeconds).</summary>
        public static bool busy => coroutines.Any(c => !(c.wait is WaitForSeconds) && !(c.wait is Coroutine));

        public static void LoadLevel(int level)
        {
            objects.Clear();
            coroutines.Clear();
            levels[level]();
        }

        public static void Click(float x, float y)
        {
            click = new Vector3(x, y, 0);
            clickUsed = false;
            Frame();
            click = null;
        }

        public static void Key(KeyCode pressed)
        {
            key = pressed;
            Frame();
            key = null;
        }

        public static void Frame()
        {
            // Game time grows by exactly step, 0.02 s, per frame, so one second of waiting takes
            // 50 frames. Unity instead advances Time.time by the real length of each frame.
            Time.time += step;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Resume(wait => wait is WaitForFixedUpdate);
            behaviours.ForEach(b => Call(b, "Update"));
            Resume(wait => wait == null || wait is WaitForSeconds seconds && Time.time >= seconds.until);
            drawn.Clear();
            // OnGUI runs once per frame here, unlike Unity, which calls it at least twice per
            // frame (layout and repaint) and again for each input event.
            behaviours.ForEach(b => Call(b, "OnGUI"));
            Resume(wait => wait is WaitForEndOfFrame);
            // Each screenshot is a white image of the screen size times superSize, unlike Unity,
            // which saves what was rendered.
            foreach ((string name, int superSize) in screenshots)
                File.WriteAllBytes(Path.Combine(Application.persistentDataPath, name),
                    new Texture2D(Screen.width * superSize, Screen.height * superSize, TextureFormat.RGB24, false).EncodeToPNG());
            screenshots.Clear();
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Console.WriteLine("level " + level + " loaded");
                LoadLevel(level);
            }
            if (pendingQuit)
            {
                pendingQuit = false;
                quit = true;
                Console.WriteLine("quit");
            }
        }

        static void Resume(Func<object, bool> ready)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => ready(c.wait)).ToList())
                coroutine.Step();
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            // An exception thrown in Start, Update or OnGUI leaves Frame and reaches the caller,
            // unlike Unity, which logs it and goes on with the other scripts.
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>A GUI control: true when this frame's click, not yet used, falls in its rect.</summary>
        internal static bool Control(string control, string label, Rect rect)
        {
            drawn.Add((control, label, rect));
            if (control != "Button" || clickUsed || !(click is Vector3 point) || !rect.Contains(point))
                return false;
            clickUsed = true;
            return true;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float until;

        public WaitForSeconds(float seconds) => until = Time.time + seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        internal object wait;
        Coroutine waiting;
        bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
            Host.coroutines.Add(this);
            Step();
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                Host.coroutines.Remove(this);
                waiting?.Step();
                return;
            }
            wait = routine.Current;
            if (wait is Coroutine child)
            {
                if (child.done)
                    Step();
                else
                    child.waiting = this;
            }
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        /// <summary>Game time: advances by Host.step each frame.</summary>
        public static float time;
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The click in Unity's screen convention (origin bottom left).</summary>
        public static Vector3 mousePosition => Host.click is Vector3 p ? new Vector3(p.x, Screen.height - p.y, 0) : new Vector3(0, 0, 0);
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.click != null;
        public static bool GetKeyDown(KeyCode key) => Host.key == key;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Ray
    {
        public Vector3 origin;

        public Ray(Vector3 origin) => this.origin = origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>Hits the last active object whose screen rectangle holds the ray's screen point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            Vector3 point = new Vector3(ray.origin.x, Screen.height - ray.origin.y, 0);
            // Unity's Raycast tests 3D colliders and reports the nearest one along the ray. Here
            // depth plays no part, so where rectangles overlap, creation order alone decides.
            GameObject found = Host.objects.LastOrDefault(o => o.screenRect is Rect r && r.Contains(point) && o.activeInHierarchy);
            hit = new RaycastHit { transform = found?.transform };
            return found != null;
        }
    }

    public static class Screen
    {
        /// <summary>Set by the host.</summary>
        public static int width, height;
    }

    public static class Application
    {
        public static string persistentDataPath;

        public static void LoadLevel(int index) => Host.pendingLevel = index;
        public static void Quit() => Host.pendingQuit = true;
        public static void CaptureScreenshot(string filename, int superSize) => Host.screenshots.Add((filename, superSize));
    }

    public static class PlayerPrefs
    {
        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> Load() => !File.Exists(file) ? new Dictionary<string, int>()
            : File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static bool HasKey(string key) => Load().ContainsKey(key);
        public static int GetInt(string key) => Load().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
