// Stand-in for the Unity engine, not Unity itself: the objects, components and messages that the
// game's scripts use, written from their calls. Host (Host.cs) plays the player loop's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removal happens at once in this stub, whereas Unity destroys the object only at the end
        /// of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.Remove();
            if (obj is Component c) { c.removed = true; c.gameObject.components.Remove(c); }
        }

        public static void Destroy(Object obj, float t)
        {
            GameObject owner = obj as GameObject ?? ((Component)obj).gameObject;
            Host.Later(owner, t, () => Destroy(obj));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        /// <summary>
        /// The rotation argument is ignored, and the copy keeps the original's name, whereas Unity
        /// applies the rotation and appends "(Clone)".
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy((GameObject)original, null);
            copy.transform.position = position;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                // This shallow copy leaves references to objects of the original's hierarchy
                // pointing at the originals, whereas Unity redirects them to the copies.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour mb) mb.awoken = mb.started = false;
                copy.components.Add(k);
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in Host.Live(type)) return c;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in Host.Live(typeof(T))) found.Add((T)c);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal bool removed;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Host.Later(gameObject, time, () => Host.Call(this, methodName, null));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, destroyed;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.Scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        /// <summary>
        /// Awake waits for the next Host.Frame here, whereas Unity calls it inside AddComponent on
        /// an active object.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Not sent to inactive objects.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.removed) Host.Call(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Host.Scene.Find(go => go.name == name && go.activeInHierarchy);
        }

        internal void Remove()
        {
            destroyed = true;
            Host.Scene.Remove(this);
            transform.parent?.children.Remove(transform);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        // A child's position is its parent's position plus its localPosition.
        public Vector3 position
        {
            // Parent rotation and scale are ignored here, whereas Unity applies both to a child's
            // world position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }
}
