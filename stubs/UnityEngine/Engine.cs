// Stand-in for the Unity engine, which is not rebuilt: scene objects, their messages and frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject { tag = original.tag, components = original.components.Select(component => (Component)component.MemberwiseClone()).ToList() };
            copy.components.ForEach(component => component.gameObject = copy);
            return copy;
        }

        /// <summary>
        /// Removes the object at once, and only a GameObject; Unity's Destroy waits until the frame
        /// ends and also takes a component off its object, where this stub removes nothing.
        /// </summary>
        public static void Destroy(Object obj) => Scene.Objects.Remove(obj as GameObject);

        public static T[] FindObjectsByType<T>(FindObjectsSortMode mode) where T : Object =>
            Scene.Objects.SelectMany(gameObject => gameObject.components.Prepend<Object>(gameObject)).OfType<T>().ToArray();
    }

    public enum FindObjectsSortMode { None }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new();
        internal bool started;

        public GameObject()
        {
            AddComponent<Transform>();
            Scene.Objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => Scene.Objects.Where(gameObject => gameObject.CompareTag(tag)).ToArray();

        // Calls the method, private too, on each behaviour; what a script throws is printed and play goes on
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                try
                {
                    // A behaviour without the method is passed over silently, while Unity's
                    // SendMessage by default logs an error when no component has it.
                    behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        ?.Invoke(behaviour, value == null ? null : new[] { value });
                }
                catch (TargetInvocationException exception)
                {
                    Console.Error.WriteLine(exception.InnerException);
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

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);
    }

    // The objects in the scene, and the frames that play them
    public static class Scene
    {
        public static readonly List<GameObject> Objects = new();

        // The physics steps, then Start on each new object, then Update on all
        public static void Frame(KeyCode? down = null, KeyCode? up = null)
        {
            (Input.down, Input.up) = (down, up);
            var colliders = Object.FindObjectsByType<Collider>(FindObjectsSortMode.None);
            foreach (var body in Object.FindObjectsByType<Rigidbody>(FindObjectsSortMode.None))
                body.Simulate(colliders);
            var objects = Objects.ToArray();
            foreach (var gameObject in objects.Where(gameObject => !gameObject.started))
            {
                gameObject.started = true;
                gameObject.SendMessage("Start");
            }
            foreach (var gameObject in objects)
                gameObject.SendMessage("Update");
        }
    }

    public static class Input
    {
        internal static KeyCode? down, up;

        public static bool GetKeyDown(KeyCode key) => down == key;

        public static bool GetKeyUp(KeyCode key) => up == key;
    }

    public enum KeyCode { Escape, Space, Plus, Minus, KeypadPlus, KeypadMinus }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting and leaves the process running, unlike a Unity player, which also
        /// closes.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public class SerializeField : Attribute { }

    public class ScriptableObject : Object { }

    public class Texture2D : Object { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
