// Stand-in of the Unity engine, not Unity itself (see Objects.cs): vectors, colours and the
// plain static services that the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public float sqrMagnitude { get { return x * x + y * y; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Keeps only the Euler angles it was built from, unlike Unity's Quaternion, which stores
        /// x, y, z and w and works out eulerAngles from them.
        /// </summary>
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }

        public static float Sign(float f) { return f >= 0 ? 1 : -1; }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 800 by 480 in this stub, unlike Unity, where width and height give the real size
        /// of the screen or window.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public enum KeyCode { Escape = 27, Mouse0 = 323 }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Reads the input that the player (or a test) hands the engine for the current frame.
    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        public static Touch[] touches { get { return Engine.touches.ToArray(); } }
        public static int touchCount { get { return Engine.touches.Length; } }

        public static Touch GetTouch(int index) { return Engine.touches[index]; }
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.held.Contains(key) && !Engine.heldBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !Engine.held.Contains(key) && Engine.heldBefore.Contains(key); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest collider whose box the ray enters within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Collider c in Engine.Colliders())
            {
                float enter = 0, exit = float.MaxValue;
                Vector3 p = c.transform.position, e = c.extents;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { p.x - e.x, p.y - e.y, p.z - e.z }, hi = { p.x + e.x, p.y + e.y, p.z + e.z };
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) exit = -1;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                // A ray that starts inside a box gets enter 0 and counts as a hit here, but
                // Unity's Physics.Raycast does not report a collider the ray starts inside.
                if (enter <= exit && enter <= best && (hitInfo.collider == null || enter < best))
                {
                    best = enter;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public static class Resources
    {
        // A prefab that the player registered under that name, else a blank material of that name.
        public static Object Load(string path)
        {
            GameObject prefab;
            // This stub never returns null: an unknown path gives a new Material, whereas Unity's
            // Resources.Load returns null when nothing is found.
            return Engine.prefabs.TryGetValue(path, out prefab) ? prefab : new Material { name = path };
        }
    }

    // Kept in a small text file beside the running program, so values last from launch to launch.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int split = line.LastIndexOf('=');
                        values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1), CultureInfo.InvariantCulture);
                    }
            }
            return values;
        }

        static void Save() { File.WriteAllLines(file, Values().Select(v => v.Key + "=" + v.Value)); }

        public static int GetInt(string key)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Save();
        }
    }

    public enum RuntimePlatform { Android, LinuxPlayer }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Fixed to LinuxPlayer here, unlike Unity, which reports the platform it actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        public static void Quit()
        {
            Engine.Print("Application.Quit");
            Engine.quit = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // There is no network here: the request is recorded and printed, and is done at once.
    public class WWW
    {
        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
            Engine.Print("WWW request: \"" + url + "\" (no network here)");
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("Debug: " + message); }

        public static void LogError(object message) { Engine.Print("Debug error: " + message); }
    }
}
