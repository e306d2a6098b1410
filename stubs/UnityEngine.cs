// A stand-in for the Unity engine: only what the scripts and the example call, run a frame at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector2 zero => default;
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Space }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s in this stub, unlike Unity, where it is the measured time of the last
        /// frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Random
    {
        static System.Random random = new();
        /// <summary>
        /// The maximum is never returned here, while Unity's float Range can return it.
        /// </summary>
        public static float Range(float a, float b) => a + (float)random.NextDouble() * (b - a);
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> Load() => !File.Exists(file) ? new Dictionary<string, int>()
            : File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]));
        public static int GetInt(string key, int value) => Load().TryGetValue(key, out var v) ? v : value;
        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class Object
    {
        /// <summary>
        /// The rotation argument is ignored in this stub.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
        {
            var o = (GameObject)original.MemberwiseClone();
            o.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            o.components.ForEach(c => c.gameObject = o);
            o.GetComponent<Transform>().position = position;
            Engine.scene.Add(o);
            return o;
        }
        /// <summary>
        /// Takes the object out of the scene at once, whereas Unity destroys it after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(GameObject o) => Engine.scene.Remove(o);
    }

    public class GameObject : Object
    {
        public string name, tag;
        public List<Component> components = new();
        public GameObject(string name, string tag = "")
        {
            this.name = name;
            this.tag = tag;
            AddComponent<Transform>();
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector2 position;
    }

    public class Collider2D : Component
    {
        public Vector2 size = new(1, 1);
    }

    public class AudioSource : Component { }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public static class Engine
    {
        public static List<GameObject> scene = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Frame()
        {
            if (SceneManager.due != null)
            {
                scene.Clear();
                SceneManager.active = SceneManager.due;
                SceneManager.due = null;
                SceneManager.scenes[SceneManager.active]();
            }
            var now = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in now.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in now)
            {
                Call(b, "Update");
            }
            var boxes = scene.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var overlaps = boxes.SelectMany((a, i) => boxes.Skip(i + 1).Where(b => Overlap(a, b)).Select(b => (a, b))).ToHashSet();
            // Any two overlapping Collider2D boxes trigger here, each side once when they start
            // touching; Unity also needs isTrigger set and a Rigidbody2D.
            foreach (var (a, b) in overlaps.Except(touching).SelectMany(p => new[] { p, (p.Item2, p.Item1) }))
            {
                foreach (var m in a.gameObject.components.OfType<MonoBehaviour>())
                {
                    Call(m, "OnTriggerEnter2D", b);
                }
            }
            touching = overlaps;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 p = a.GetComponent<Transform>().position, q = b.GetComponent<Transform>().position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }

        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            if (scene.Contains(b.gameObject))
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public ClickEvent onClick = new();
        public class ClickEvent
        {
            Action listeners;
            public void AddListener(Action listener) => listeners += listener;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new();
        public static string active, due;
        public static void LoadScene(string name) => due = name;
    }
}
