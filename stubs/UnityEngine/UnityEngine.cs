// Stand-in for the Unity engine, not a rebuilt one: live scene objects, a frame loop on a simulated
// clock, Resources read beside the build and PlayerPrefs kept in a file there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class Object
    {
        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return SceneManager.objects.OfType<T>().ToArray(); }
    }

    public class Component : Object { }

    public class GameObject : Object
    {
        public GameObject(string name) { this.name = name; }

        /// <summary>
        /// Awake and OnEnable are never sent here, unlike Unity, which calls Awake as soon as a
        /// component is added to an active object.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.name = name;
            SceneManager.objects.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    }

    public class MonoBehaviour : Component
    {
        readonly Dictionary<IEnumerator, long> coroutines = new Dictionary<IEnumerator, long>();
        bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                coroutines[routine] = Engine.now + (wait == null ? 0 : wait.milliseconds);
            }
        }

        internal void RunFrame()
        {
            if (!started)
            {
                started = true;
                Send("Start");
            }
            Send("Update");
            foreach (IEnumerator routine in coroutines.Keys.Where(r => coroutines[r] <= Engine.now).ToList())
            {
                coroutines.Remove(routine);
                StartCoroutine(routine);
            }
        }

        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    // Each Frame runs the live behaviours, then moves the clock on 20 ms.
    public static class Engine
    {
        internal static long now;

        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(SceneManager.objects.Contains))
            {
                behaviour.RunFrame();
            }
            now += 20;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Advances a fixed 20 ms per Frame, unlike Unity, where it follows real elapsed time.
        /// </summary>
        public static float time { get { return Engine.now / 1000f; } }
    }

    public class WaitForSeconds
    {
        internal readonly long milliseconds;

        public WaitForSeconds(float seconds) { milliseconds = (long)Math.Round(seconds * 1000.0); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    public struct Color32
    {
        /// <summary>
        /// The arguments are ignored, unlike Unity, which stores the four channels.
        /// </summary>
        public Color32(byte r, byte g, byte b, byte a) { }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class PhysicsMaterial2D : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Color color { get; set; }

        public void SetTexture(string name, Texture value) { textures[name] = value; }

        public Texture GetTexture(string name) { return textures.GetValueOrDefault(name); }
    }

    public class Collider2D : Component
    {
        public PhysicsMaterial2D sharedMaterial { get; set; }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; }
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) { return random.Next(minInclusive, maxExclusive); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.GetDirectoryName(Path.Combine(root, path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : Asset<T>(file, path);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(root, path);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Order()
                .Select(f => Asset<T>(f, Path.GetFileNameWithoutExtension(f))).ToArray() : new T[0];
        }

        static T Asset<T>(string file, string name) where T : Object
        {
            // The asset is named by the whole path given and only a TextAsset gets content, unlike
            // Unity, which names assets by file name and loads their data.
            T asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = name;
            if (asset is TextAsset textAsset)
            {
                textAsset.text = File.ReadAllText(file);
            }
            return asset;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true }); }
    }

    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static readonly Dictionary<string, string> values = File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();

        public static string GetString(string key) { return values.GetValueOrDefault(key, string.Empty); }

        public static void SetString(string key, string value)
        {
            // Writes the file at every set, unlike Unity, which saves on quit or on
            // PlayerPrefs.Save.
            values[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Image : Graphic { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static readonly List<Object> objects = new List<Object>();
        static string active = string.Empty;

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string sceneName)
        {
            // Switches and unloads at once, sending OnDestroy now, unlike Unity, which loads the
            // scene on the next frame.
            List<Object> unloaded = objects.ToList();
            objects.Clear();
            foreach (MonoBehaviour behaviour in unloaded.OfType<MonoBehaviour>())
            {
                behaviour.Send("OnDestroy");
            }
            active = sceneName;
        }
    }
}
