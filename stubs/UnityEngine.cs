// A plain stand-in for the Unity engine: only the members that src/ and the host call. No
// renderer, gravity or collision detection; the host plays the frames and types the contacts.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Removes the object from Live at once, whereas Unity destroys it only after the current
        /// frame's updates; Unity also accepts a component here.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.Live.Remove((GameObject)obj);

        /// <summary>
        /// Copies only the components, shallowly, and no children, and sends no Awake or OnEnable,
        /// unlike Unity's Instantiate.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = position;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene.
        public static List<GameObject> Live = new();
        public string name, tag;
        public bool activeSelf = true;
        public Transform transform = new();
        public List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            Live.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method, public or private, on each component that has it.
        public void SendMessage(string methodName, params object[] args)
        {
            // A component without the method is skipped silently, whereas Unity's default
            // SendMessage logs an error when no component on the object has it.
            foreach (Component component in components)
            {
                component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.Instance)?.Invoke(component, args);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Collider2D : Component { }

    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public bool isKinematic;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Force acts over one physics step.
            if (!isKinematic)
            {
                velocity += force * (Time.fixedDeltaTime / mass);
            }
        }
    }

    public class Transform
    {
        // A child keeps its offset from its parent, so it rides along with it.
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion { }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1, fixedDeltaTime = 0.02f;
    }

    // The host sets the mouse each frame.
    public static class Input
    {
        public static bool held;

        public static bool GetMouseButton(int button) => held;
    }

    public static class PlayerPrefs
    {
        public static Dictionary<string, int> saved = new();

        public static int GetInt(string key, int defaultValue) => saved.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Random
    {
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }

    public static class Application
    {
        public static bool quitting;

        /// <summary>
        /// Only sets a flag that the host's read loop checks; Unity's Quit closes the player.
        /// </summary>
        public static void Quit() => quitting = true;
    }

    public class SerializeField : System.Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host loads it at the end of the frame.
        public static string asked;

        public static void LoadScene(string sceneName) => asked = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
