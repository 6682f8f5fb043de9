// A stand-in for the Unity engine: what src/ and the player call, doing what Unity does for them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Unity also clones the original's children and copies serialized fields, private ones
        /// included; this stub copies only the public fields of the original's own components,
        /// value for value, and no children.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject();
            clone.transform.SetParent(parent);
            foreach (Component component in original.components)
            {
                Component copy = clone.Add((Component)System.Activator.CreateInstance(component.GetType()));
                foreach (FieldInfo field in component.GetType().GetFields())
                {
                    field.SetValue(copy, field.GetValue(component));
                }
            }
            clone.components.ForEach(Application.Wake);
            return clone;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(GameObject obj) => Application.destroying.Add(obj);
    }

    public class Sprite : Object
    {
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();

        public GameObject() => transform = new Transform { gameObject = this };

        public Transform transform { get; }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = (T)Add(new T());
            Application.Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parent;
        List<Transform> children = new();

        internal void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) =>
            Application.invokes.Add((this, methodName, Application.time + time));

        public void CancelInvoke(string methodName) =>
            Application.invokes.RemoveAll(i => i.target == this && i.name == methodName);
    }

    public static class Random
    {
        static System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        internal static float time;
        internal static List<Component> starting = new();
        internal static List<(MonoBehaviour target, string name, float due)> invokes = new();
        internal static List<GameObject> destroying = new();

        public static event System.Action quitting;

        /// <summary>
        /// In a built player Unity closes the application after raising quitting; this stub only
        /// raises the event, so execution continues past the call.
        /// </summary>
        public static void Quit() => quitting?.Invoke();

        // One frame of that many seconds: pending Starts, the Invokes come due, then the Destroys.
        public static void RunFrame(float seconds)
        {
            time += seconds;
            List<Component> started = starting.ToList();
            starting.Clear();
            started.ForEach(component => Call(component, "Start"));
            var due = invokes.FindAll(i => i.due <= time);
            invokes.RemoveAll(due.Contains);
            due.ForEach(i => Call(i.target, i.name));
            destroying.ForEach(obj => obj.transform.SetParent(null));
            destroying.Clear();
        }

        internal static void Wake(Component component)
        {
            Call(component, "Awake");
            starting.Add(component);
        }

        static void Call(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, null);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        // A property, so clones get their own and listeners are not copied.
        public ButtonClickedEvent onClick { get; } = new();

        public class ButtonClickedEvent
        {
            System.Action listeners;

            public void AddListener(System.Action call) => listeners += call;

            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int loadedSceneIndex { get; private set; }

        /// <summary>
        /// Unity replaces the current scene's objects with those of the loaded scene; this stub
        /// only records the index and removes nothing.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => loadedSceneIndex = sceneBuildIndex;
    }
}
