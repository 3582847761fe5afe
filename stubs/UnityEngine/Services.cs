// Stand-in for the Unity engine's services (UnityEngine): time, input, application, saved
// preferences, log, camera, ray casts, sound, animation and GUI labels. What a player would see or
// hear is printed to standard output; the log goes to standard error.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Engine.step times timeScale.</summary>
        public static float deltaTime;
        public static float timeScale = 1;
        /// <summary>Game time: it stands still while timeScale is 0.</summary>
        public static float time;
    }

    public enum KeyCode { Escape = 27 }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static List<KeyCode> keys = new List<KeyCode>();
        internal static List<Touch> touches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.pending = index; }

        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.name == name);
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it is not in the scene list");
            else Engine.pending = index;
        }

        public static void Quit() { Engine.quit = true; }

        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    /// <summary>Preferences kept in memory; 0 and "" when unset.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void Log(object message, Object context) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    /// <summary>A pinhole camera on a fixed Screen size; screen y counts from the bottom.</summary>
    public class Camera : Component
    {
        public float fieldOfView = 60;

        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType(typeof(Camera)))
                    if (camera.gameObject.tag == "MainCamera") return camera;
                return null;
            }
        }

        float Scale { get { return MathF.Tan(fieldOfView * MathF.PI / 360) / (Screen.height / 2f); } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3((position.x - Screen.width / 2f) * Scale, (position.y - Screen.height / 2f) * Scale, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Screen.width / 2f + local.x / local.z / Scale, Screen.height / 2f + local.y / local.z / Scale, local.z);
        }
    }

    /// <summary>A sphere of that radius around the object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        /// <summary>The nearest collider of an active object that the ray hits, in front of its origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
            {
                System.Numerics.Vector3 toCentre = collider.transform.position - ray.origin;
                float along = System.Numerics.Vector3.Dot(toCentre, ray.direction);
                float offSquared = toCentre.LengthSquared() - along * along;
                float distance = along - MathF.Sqrt(collider.radius * collider.radius - offSquared);
                if (offSquared <= collider.radius * collider.radius && distance >= 0 && distance < hitInfo.distance)
                    hitInfo = new RaycastHit { transform = collider.transform, distance = distance };
            }
            return hitInfo.transform != null;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Prints the name of each clip it plays.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() { Console.WriteLine("sound " + clip.name); }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
    }

    public enum PlayMode { StopAll }

    /// <summary>Keeps the name of the clip it plays.</summary>
    public class Animation : Component
    {
        public string clip;

        public void Play(string animation) { clip = animation; }
        public void Play(string animation, PlayMode mode) { clip = animation; }
    }

    public static class GUI
    {
        /// <summary>The labels drawn in the last frame.</summary>
        public static List<(Rect position, string text)> labels = new List<(Rect position, string text)>();

        public static void Label(Rect position, string text) { labels.Add((position, text)); }
    }
}
