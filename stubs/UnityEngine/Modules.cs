// Stand-in for the Unity engine's services (not the engine): time, input, screen, saved prefs, logging,
// physics values, drawing values, audio and animation. What a player would see or hear is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// deltaTime is fixed at 0.02 in this stub, unlike Unity, where it is the measured length
        /// of each frame.
        /// </summary>
        public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
        public static float time;
        public static float timeScale = 1;
    }

    public static class Input
    {
        /// <summary>The keys the host holds down this frame.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> previous = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && previous.Contains(key);
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static ScreenOrientation orientation;
    }

    /// <summary>Kept in a file beside the program, so that what was saved is there after a restart.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class Application
    {
        public static bool isPlaying = true;
        public static void OpenURL(string url) => Debug.Log("open " + url);
        public static void Quit() { Debug.Log("quit"); isPlaying = false; }
    }

    public static class GUI
    {
        public static void Box(Rect position, string text) => Debug.Log("box " + position + " " + text);
        public static void Label(Rect position, string text) => Debug.Log("label " + position + " " + text);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity;

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            // This stub ignores mode, mass and inertia and adds the torque straight to
            // angularVelocity without turning it from local to world space. Unity applies the
            // relative torque in the body's local space and lets the ForceMode decide how mass
            // counts.
            angularVelocity = angularVelocity + torque * Time.fixedDeltaTime;
            float size = angularVelocity.magnitude;
            if (size > maxAngularVelocity) angularVelocity = angularVelocity * (maxAngularVelocity / size);
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[1];
        /// <summary>
        /// The getter hands back the shared slot itself, which is null until something is set.
        /// Unity's Renderer.material makes a copy of the material for this renderer on first
        /// access.
        /// </summary>
        public Material material { get => shared[0]; set => shared[0] = value; }
        /// <summary>A copy, as Unity returns.</summary>
        public Material[] materials { get => (Material[])shared.Clone(); set => shared = (Material[])value.Clone(); }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class Shader : Object
    {
        static readonly string[] builtIn = { "Standard", "Unlit/Color", "Unlit/Texture", "Sprites/Default", "UI/Default" };
        static readonly List<string> properties = new List<string>();

        public static Shader Find(string name) => builtIn.Contains(name) ? new Shader { name = name } : null;

        public static int PropertyToID(string name)
        {
            if (!properties.Contains(name)) properties.Add(name);
            return properties.IndexOf(name);
        }

        internal static string PropertyName(int id) => properties[id];
    }

    public class Material : Object
    {
        public Shader shader;
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public Material(Shader shader) { this.shader = shader; name = shader.name; }
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out float v) ? v : 0;
        public override string ToString() => name + string.Concat(floats.Select(f => $" {Shader.PropertyName(f.Key)}={f.Value:0.###}"));
    }

    public class Texture2D : Object
    {
        public readonly int width, height;
        readonly Color[] pixels;
        /// <summary>The import setting: GetPixels32 throws on a texture that is not readable.</summary>
        public bool isReadable = true;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

        public Color32[] GetPixels32()
        {
            if (!isReadable) throw new UnityException("Texture '" + name + "' is not readable.");
            return pixels.Select(c => new Color32((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)(c.a * 255))).ToArray();
        }

        /// <summary>Filters the four nearest pixels; u and v run 0..1, the edges clamped.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            Color At(int px, int py) => pixels[Math.Clamp(py, 0, height - 1) * width + Math.Clamp(px, 0, width - 1)];
            Color bottom = Color.Lerp(At(x0, y0), At(x0 + 1, y0), x - x0);
            Color top = Color.Lerp(At(x0, y0 + 1), At(x0 + 1, y0 + 1), x - x0);
            return Color.Lerp(bottom, top, y - y0);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
    }

    public class Camera : Behaviour { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("sound " + gameObject.name);
    }

    public static class RectTransformUtility
    {
        /// <summary>With no camera (an overlay canvas) the local point is the screen point less the rect's position.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // This stub ignores cam and the rect's rotation, scale and pivot, and always returns
            // true. Unity's version measures the point in the rect's own local space.
            Vector3 p = rect.position;
            localPoint = new Vector2(screenPoint.x - p.x, screenPoint.y - p.y);
            return true;
        }
    }
}
