// A plain stand-in for the Unity engine, not the engine: only the members the scripts in src/ call,
// and the engine's side that runs them. No physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public class SerializeField : Attribute { }

    public enum KeyCode { RightArrow, LeftArrow, UpArrow, DownArrow, LeftShift }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        // Engine side: the keys held down from now on.
        public static void Hold(params KeyCode[] keys) => held = new HashSet<KeyCode>(keys);
    }

    public static class Time
    {
        // Set by the engine side before each frame.
        public static float deltaTime { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Engine side: sets a script's field as the inspector does for a scene.
    public static class Inspector
    {
        public static void Set(Component script, string field, object value) =>
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)", original.tag);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var c in original.components.Skip(1))
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }

        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag;
        public Transform transform => (Transform)components[0];

        // Engine side: a new object in the scene, or with inScene false a prefab to instantiate.
        public GameObject(string name, string tag = "Untagged", bool inScene = true)
        {
            this.name = name;
            this.tag = tag;
            AddComponent<Transform>();
            if (inScene) scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Engine side: calls the named method, such as Update or OnCollisionEnter2D, on each script.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class StateMachineBehaviour { }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public class SpriteRenderer : Component
    {
        public bool flipX { get; set; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 totalForce { get; set; }
        public void AddForce(Vector2 force) => totalForce += force;
    }

    public class AudioSource : Component
    {
        // The engine side sets it back to false when the sound has ended.
        public bool isPlaying { get; set; }
        public void Play() => isPlaying = true;
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;

        // Engine side: a contact with the other object, with the contact normal.
        public Collision2D(GameObject other, Vector2 normal)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint2D { normal = normal } };
        }
    }
}
