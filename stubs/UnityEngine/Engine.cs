// Stand-in for the rest of the game engine that the scripts call: input, time, screen, random,
// prefs, application and scenes, debug output, and the plain components (camera, light, sound,
// animation, particles, 3D text) with their state kept for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum SystemLanguage { English, Russian, Ukrainian, Belarusian }
    public enum KeyCode { Escape, LeftShift }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;

        public Touch(Vector2 position, TouchPhase phase) : this()
        {
            this.position = position;
            this.phase = phase;
        }
    }

    public static class Input
    {
        public static int touchCount { get { return Host.touches.Count; } }
        public static Touch GetTouch(int index) { return Host.touches[index]; }

        /// <summary>Held, or pressed this frame.</summary>
        public static bool GetKey(string name) { string k = Host.Key(name); return Host.keysHeld.Contains(k) || Host.keysDown.Contains(k); }
        public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
        /// <summary>
        /// Any key name is accepted here, with spaces and case ignored, and a name that matches
        /// nothing reads false. Unity throws an ArgumentException for a key name it does not know.
        /// </summary>
        public static bool GetKeyDown(string name) { return Host.keysDown.Contains(Host.Key(name)); }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get { return Host.FrameTime * timeScale; } }
    }

    public static class Screen
    {
        public static int width { get { return Host.ScreenWidth; } }
        public static int height { get { return Host.ScreenHeight; } }
    }

    public static class Random
    {
        /// <summary>
        /// The generator starts from seed 0 at load and again on Host.Reset, so every run repeats
        /// the same numbers. Unity seeds its generator differently at each start.
        /// </summary>
        static System.Random rng = new System.Random(0);
        static int seedValue;

        public static int seed
        {
            get { return seedValue; }
            set { seedValue = value; rng = new System.Random(value); }
        }

        /// <summary>The max is excluded.</summary>
        public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }

        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max)
        {
            double u = rng.Next() / (double)(int.MaxValue - 1);
            return (float)(min + (max - min) * u);
        }
    }

    /// <summary>Kept in memory. A key holds one type; reading it as another gives the default.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T def)
        {
            object v;
            return prefs.TryGetValue(key, out v) && v is T ? (T)v : def;
        }

        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            if (!Host.Quiet) Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Host.Errors.Add(message + "");
            if (!Host.Quiet) Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Host.SceneName; } }
        public static SystemLanguage systemLanguage { get { return Host.SystemLanguage; } }
        public static bool isMobilePlatform { get { return Host.MobilePlatform; } }

        /// <summary>Records the name; the host builds the scene.</summary>
        public static void LoadLevel(string name) { Host.SceneRequested = name; }
        /// <summary>
        /// Quit only sets Host.QuitRequested, and OpenURL only records the address. Unity ends the
        /// player, and opens the address with the system's handler.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; }
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
    }

    public class Texture : Object { }

    /// <summary>A name and nothing else.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(string name) { nameValue = name; }
    }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
    }

    public static class Shader
    {
        static readonly Dictionary<string, float> globals = new Dictionary<string, float>();
        public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
        public static float GetGlobalFloat(string name) { float v; globals.TryGetValue(name, out v); return v; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                    if (!go.destroyed && go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        float Focal { get { return Screen.height * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

        /// <summary>Pixels from the bottom left; z is the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (Math.Abs(l.z) < 1e-6f) l.z = 1e-6f;
            return new Vector3(Screen.width * 0.5f + l.x / l.z * Focal, Screen.height * 0.5f + l.y / l.z * Focal, l.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 l = new Vector3((position.x - Screen.width * 0.5f) / Focal, (position.y - Screen.height * 0.5f) / Focal, 1);
            return new Ray(transform.position, transform.rotation * l);
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Stop is called, and no sound plays. Unity clears isPlaying on
        /// its own when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        public int plays;
        public void Play() { plays++; }
    }

    /// <summary>Keeps each parameter by name.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { values[name] = value; }
        public void SetInteger(string name, int value) { values[name] = value; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public bool GetBool(string name) { object v; return values.TryGetValue(name, out v) && v is bool && (bool)v; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { Scene s = new Scene(); s.name = Host.SceneName; return s; }
        /// <summary>
        /// Only records the name, as Application.LoadLevel does here. Unity replaces the running
        /// scene with the named one.
        /// </summary>
        public static void LoadScene(string sceneName) { Host.SceneRequested = sceneName; }
    }
}
