// Stand-in for the Unity engine: time, logging, input, screen, camera, physics parts, sound, lines, GUI,
// the application's folder, PlayerPrefs, JsonUtility, Resources and the camera devices. Plain and written
// from the callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.frameTime * timeScale;
        /// <summary>The scaled time since the engine started.</summary>
        public static float time => (float)Engine.time;
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message == null ? "Null" : message.ToString());
        public static void LogError(object message) => Write("Error: " + message);

        static void Write(string line)
        {
            Engine.log.Add(line);
            Console.WriteLine(line);
        }
    }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>What the host holds down for the current frame.</summary>
    public static class Input
    {
        public static int touchCount => Engine.touch.HasValue ? 1 : 0;
        public static Touch[] touches => Engine.touch.HasValue ? new[] { new Touch { position = Engine.touch.Value } } : new Touch[0];
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static bool GetButton(string name) => Engine.buttons.Contains(name);
        public static float GetAxis(string name) => Engine.axes.TryGetValue(name, out float v) ? v : 0;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>The stand-in's fixed projection: 100 pixels a unit from the screen's centre, z the depth.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(Screen.width / 2 + d.x * 100, Screen.height / 2 + d.y * 100, d.z);
        }
    }

    public class Rigidbody : Component
    {
        public float drag;
        public Vector3 velocity;
    }

    /// <summary>A box of the stand-in's size round the object's place.</summary>
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>No sound; the stand-in counts the plays.</summary>
        public int plays;
        public void Play() => plays++;
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
        /// <summary>Nothing is drawn, so the width has no effect.</summary>
        public void SetWidth(float start, float end) { }
    }

    public static class GUI
    {
        /// <summary>True in the OnGUI after the host clicked this label.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.guiButtons.Add(text);
            return Engine.guiClick == text;
        }

        public static void Label(Rect position, string text) => Engine.guiLabels.Add(text);
    }

    public static class Application
    {
        /// <summary>The folder in PERSISTENT_DATA_PATH, else ./persistent; made when missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                path = Path.GetFullPath(string.IsNullOrEmpty(path) ? "persistent" : path);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit() => Engine.quit = true;
    }

    /// <summary>Kept in a file in the application's folder, as on a device.</summary>
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, int> Read() => File.Exists(FilePath)
            ? JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(FilePath))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> all = Read();
            all[key] = value;
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(all));
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        /// <summary>Malformed JSON throws ArgumentException, as the engine's does.</summary>
        public static T FromJson<T>(string json)
        {
            try { return JsonConvert.DeserializeObject<T>(json); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    public static class Resources
    {
        /// <summary>The prefab the host registered under that name, else null.</summary>
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out Object o) ? o : null;
    }

    /// <summary>A camera the host lists; it has no picture.</summary>
    public struct WebCamDevice
    {
        public string name;
        public WebCamDevice(string name) { this.name = name; }
    }

    public class WebCamTexture
    {
        /// <summary>The cameras the host sets.</summary>
        public static WebCamDevice[] devices = new WebCamDevice[0];
        /// <summary>The textures that are playing now, as the device would know.</summary>
        public static readonly List<WebCamTexture> playing = new List<WebCamTexture>();
        public string deviceName;
        public int requestedWidth, requestedHeight;
        public float requestedFPS;

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
            this.requestedFPS = requestedFPS;
        }

        public bool isPlaying => playing.Contains(this);
        public void Play() { if (!isPlaying) playing.Add(this); }
        public void Stop() => playing.Remove(this);
    }
}
