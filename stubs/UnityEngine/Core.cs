// Stand-in for the Unity engine: values, input, saved settings, resources and the plain
// components, with only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    /// <summary>Only turns about z, the one axis of a 2D game.</summary>
    public struct Quaternion {
        internal float z;
        public static Quaternion identity => default;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { z = z };
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Random {
        static readonly System.Random generator = new System.Random();
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
        /// <summary>Excludes max.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time {
        public static float time { get; internal set; }
    }

    /// <summary>A release is seen in exactly the one frame after the host delivers it.</summary>
    public static class Input {
        static readonly HashSet<string> delivered = new HashSet<string>(), released = new HashSet<string>();
        public static bool GetMouseButtonUp(int button) => released.Contains("mouse" + button);
        public static bool GetKeyUp(string name) => released.Contains(name);
        public static void ReleaseMouseButton(int button) { delivered.Add("mouse" + button); }
        public static void ReleaseKey(string name) { delivered.Add(name); }

        internal static void NextFrame() {
            released.Clear();
            released.UnionWith(delivered);
            delivered.Clear();
        }
    }

    /// <summary>
    /// Kept in a small file of key=value lines: the file named by the PLAYERPREFS setting, else
    /// PlayerPrefs.txt in the user's application data folder. Setting path reads that file anew.
    /// </summary>
    public static class PlayerPrefs {
        static string file = Environment.GetEnvironmentVariable("PLAYERPREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DistanceGame", "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        public static string path { get => file; set { file = value; values = null; } }

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save() {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, Values.Select(v => v.Key + "=" + v.Value));
        }
    }

    /// <summary>
    /// Prefabs that the host adds under their Resources path, kept out of the scene. There is no
    /// art: a sprite that nobody added is a blank placeholder named by its path.
    /// </summary>
    public static class Resources {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(string path, Object asset) {
            if (asset is GameObject prefab) SceneManager.objects.Remove(prefab);
            assets[path] = asset;
        }

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;

        public static T Load<T>(string path) where T : Object {
            if (!assets.ContainsKey(path) && typeof(T) == typeof(Sprite)) assets[path] = new Sprite { name = path };
            return Load(path) as T;
        }
    }

    public static class Application {
        public static string loadedLevelName => SceneManager.current;
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
    }

    public class Sprite : Object { }

    public class Material {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class SpriteRenderer : Component {
        Material ownMaterial;
        public Sprite sprite;
        /// <summary>Made on first use, so each clone of a prefab gets its own.</summary>
        public Material material => ownMaterial ??= new Material();
    }

    public class Animator : Behaviour {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Camera : Behaviour {
        public float orthographicSize = 5f, aspect = 16f / 9f;
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class Canvas : Behaviour { }
}
