// A plain stand-in for the Unity engine, which cannot run here: only the members that the scripts in
// src/ call, plus the few that a host (example/, tests/) needs to drive them. It draws and simulates
// nothing: the host sends the messages, and a played sound or a loaded scene writes a console line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        // Takes the object out of the scene: no message reaches it and no search finds it.
        public static void Destroy(GameObject obj) => SceneManager.GetActiveScene().objects.Remove(obj);

        // Copies the object and its components into the scene, at the given place.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject { tag = original.tag };
            copy.components.Clear();
            copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            SceneManager.GetActiveScene().objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag = "Untagged";

        // A new object goes into the loaded scene; one made before a scene loads stays outside it, like a prefab.
        public GameObject()
        {
            SceneManager.GetActiveScene().objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name on each component, private ones too, as the engine does.
        public void SendMessage(string methodName, object value = null)
        {
            if (!SceneManager.GetActiveScene().objects.Contains(this))
                return;
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal Component CopyTo(GameObject copy)
        {
            var component = (Component)MemberwiseClone();
            component.gameObject = copy;
            return component;
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Nothing turns an object here, so its own axes are the world's.
        public void Translate(Vector3 translation) => position += translation;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioClip : Object
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }

        // There are no speakers: playing names the clip on the console.
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"  (sound) {clip?.name}");
        }

        public void Stop() => isPlaying = false;
    }

    public enum KeyCode { LeftShift }

    public static class Input
    {
        static readonly Dictionary<string, float> pressed = new();
        static readonly HashSet<KeyCode> down = new(), up = new();

        public static float GetAxis(string axisName) => pressed.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => pressed.ContainsKey(buttonName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        // For the host: a button or axis pressed, or a key pressed or released, until the frame ends.
        public static void Press(string name, float value = 1) => pressed[name] = value;
        public static void Press(KeyCode key) => down.Add(key);
        public static void Release(KeyCode key) => up.Add(key);

        public static void EndFrame()
        {
            pressed.Clear();
            down.Clear();
            up.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    // Bounds a field's slider in the editor, which is not here.
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public bool enabled = true;
    }
}

namespace UnityEngine.Audio
{
    // Sound.cs names this namespace; nothing uses it yet.
    public class AudioMixerGroup { }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal readonly List<GameObject> objects = new();
        public GameObject[] GetRootGameObjects() => objects.ToArray();
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "" };

        public static Scene GetActiveScene() => active;

        // Scenes are not written: loading one starts an empty scene of that name.
        public static void LoadScene(string sceneName)
        {
            active = new Scene { name = sceneName };
            Console.WriteLine($"  (scene) {sceneName}");
        }
    }
}
