// Stand-in for Unity's device, time, log, camera, physics and asset classes: values the host sets, and plain records where Unity would render or animate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's device, time, input, log, camera, physics, animation and asset
    /// classes. The host sets its values, and it records or prints what Unity would render, open or
    /// play, while Engine moves Time.time and supplies the objects.
    /// </summary>
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName = string.Empty;
        /// <summary>
        /// This only prints the URL through Engine.Print, while Unity opens it in the device's
        /// browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("URL opened: " + url); }
        public static void LoadLevel(string name) { Engine.LoadScene(name); }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;
    }

    public static class Time
    {
        public static float time;
    }

    public struct LocationInfo
    {
        public float latitude, longitude;
        public LocationInfo(float latitude, float longitude) { this.latitude = latitude; this.longitude = longitude; }
    }

    public class LocationService
    {
        /// <summary>Where the device is; the host sets it.</summary>
        public LocationInfo device;
        public LocationServiceStatus status;
        public LocationInfo lastData { get { return status == LocationServiceStatus.Running ? device : default(LocationInfo); } }
        /// <summary>As on a device, the service is Initializing until its first fix (here the next frame).</summary>
        public void Start()
        {
            if (status == LocationServiceStatus.Running) return;
            status = LocationServiceStatus.Initializing;
            Engine.Later(() => status = LocationServiceStatus.Running);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static LocationService location = new LocationService();
    }

    /// <summary>Integer preferences kept in a file; FilePath is a setting (default: env PLAYERPREFS_PATH, else playerprefs.txt).</summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> values;

        public static string FilePath
        {
            get { return path ?? (path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"); }
            set { path = value; values = null; }
        }

        static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, int>();
            if (File.Exists(FilePath))
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    int i = line.LastIndexOf('=');
                    if (i > 0 && int.TryParse(line.Substring(i + 1), out int v)) values[line.Substring(0, i)] = v;
                }
            return values;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values().TryGetValue(key, out int v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Values().ContainsKey(key); }
        /// <summary>
        /// The whole file is written on every call, unlike Unity, which keeps changes in memory
        /// until PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public interface ILogger { void Log(object message); }

    class ConsoleLogger : ILogger { public void Log(object message) { Debug.Log(message); } }

    public static class Debug
    {
        public static ILogger logger = new ConsoleLogger();
        public static void Log(object message) { Engine.Print(message?.ToString() ?? "Null"); }
        public static void LogError(object message) { Engine.Print("Error: " + message); }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main { get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).tag == "MainCamera"); } }
        public float aspect { get { return Screen.width / (float)Screen.height; } }

        /// <summary>
        /// This and ScreenPointToRay treat the camera as orthographic, unrotated and looking along
        /// +z, while Unity uses the camera's real rotation and projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float x = (p.x - c.x) / (orthographicSize * aspect) * 0.5f + 0.5f;
            float y = (p.y - c.y) / orthographicSize * 0.5f + 0.5f;
            return new Vector3(x * Screen.width, y * Screen.height, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 c = transform.position;
            float x = c.x + (s.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect;
            float y = c.y + (s.y / Screen.height - 0.5f) * 2 * orthographicSize;
            return new Ray(new Vector3(x, y, c.z), Vector3.forward);
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest active box collider in front of the ray whose x and y contain the ray's.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            // The ray's direction is ignored and only box colliders count, unlike Unity, which
            // casts along the direction against every kind of collider.
            hit = default(RaycastHit);
            var hits = Object.FindObjectsOfType(typeof(BoxCollider)).Cast<BoxCollider>().Where(b =>
            {
                Vector3 p = b.transform.position + b.center;
                return Math.Abs(ray.origin.x - p.x) <= b.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= b.size.y / 2 && p.z >= ray.origin.z;
            }).OrderBy(b => b.transform.position.z + b.center.z).ToList();
            if (hits.Count == 0) return false;
            hit.collider = hits[0];
            hit.distance = hits[0].transform.position.z + hits[0].center.z - ray.origin.z;
            return true;
        }
    }

    /// <summary>Keeps its parameters and last played state; there is no animation engine.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string lastPlayed;
        public void SetBool(string name, bool value) { Set(name, value); }
        public void SetInteger(string name, int value) { Set(name, value); }
        /// <summary>A change of a parameter starts an animation, which a person sees: it is printed.</summary>
        void Set(string name, object value)
        {
            if (parameters.TryGetValue(name, out var old) && old.Equals(value)) return;
            parameters[name] = value;
            Engine.Print("Animation: " + gameObject.name + " " + name + " = " + value);
        }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && (bool)v; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) ? (int)v : 0; }
        public void Play(string stateName) { lastPlayed = stateName; }
    }

    /// <summary>Keeps the last played clip; there is no animation engine.</summary>
    public class Animation : Behaviour
    {
        public string lastPlayed;
        public bool Play(string clip) { lastPlayed = clip; return true; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    /// <summary>The renderer is not rebuilt, so pixels read from the screen are blank.</summary>
    public class Texture2D : Texture
    {
        public static readonly Texture2D whiteTexture = new Texture2D(4, 4) { name = "white" };
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Sprite : Object { }
    public class Font : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class Canvas : Behaviour { }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class GUIStyle { }

    public static class GUI
    {
        /// <summary>What the person has typed into the text field and not yet handed to it.</summary>
        public static string typed;

        /// <summary>
        /// The position is ignored and nothing is drawn, while Unity draws an editable field there
        /// and returns its current text on each call.
        /// </summary>
        public static string TextField(Rect position, string text)
        {
            if (typed == null) return text;
            string t = typed;
            typed = null;
            return t;
        }
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Engine.Print("Movie played: " + path);
        }
    }
}
