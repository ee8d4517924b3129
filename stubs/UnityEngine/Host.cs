// Stand-in for the Unity player loop, not Unity itself: a host builds a scene's objects in code,
// then runs frames. Each frame sends Awake and Start once, then Update, to the behaviours of
// active objects, fires due Invoke calls and delayed Destroys, and sends OnTriggerEnter to both
// objects of each pair of enabled BoxColliders that began to overlap.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int activeScene;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly List<(GameObject owner, double due, Action action)> timers = new List<(GameObject, double, Action)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static double clock;

        // Clears every object, timer, stored preference and request: a new start of the game.
        public static void Reset()
        {
            foreach (GameObject go in Scene.ToArray()) go.Remove();
            timers.Clear();
            touching.Clear();
            pressed.Clear();
            activeScene = 0;
            PlayerPrefs.DeleteAll();
            Application.openedURL = null;
            Application.quitRequested = false;
            Input.mousePosition = new Vector3();
        }

        // Takes an object and its children out of the scene: its copies run, it does not.
        public static GameObject Prefab(GameObject go)
        {
            Scene.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        // The key is down for the next frame only.
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 0.001);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            keysDown.UnionWith(pressed);
            pressed.Clear();
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.enabled && !mb.started) { mb.started = true; Call(mb, "Start", null); }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.enabled && mb.started) Call(mb, "Update", null);
            clock += FrameTime;
            foreach (var timer in timers.Where(t => t.due <= clock + 1e-6).ToList())
            {
                timers.Remove(timer);
                if (!timer.owner.destroyed) timer.action();
            }
            Contacts();
            keysDown.Clear();
        }

        internal static void Later(GameObject owner, float seconds, Action action)
        {
            timers.Add((owner, clock + seconds, action));
        }

        internal static void Load(int sceneBuildIndex)
        {
            activeScene = sceneBuildIndex;
            foreach (GameObject go in Scene.ToArray())
                if (go.transform.parent == null && !go.keep) go.Remove();
        }

        internal static IEnumerable<Component> Live(Type type)
        {
            foreach (GameObject go in Scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (type.IsInstanceOfType(c) && !c.removed) yield return c;
        }

        internal static void Call(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo method = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Checked as each one comes up, so that what an earlier call removed or hid is skipped.
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (Component c in Live(typeof(MonoBehaviour)).ToList())
                if (IsLive(c)) yield return (MonoBehaviour)c;
        }

        static bool IsLive(Component c) => !c.removed && !c.gameObject.destroyed && c.gameObject.activeInHierarchy;

        static void Contacts()
        {
            List<BoxCollider> colliders = Live(typeof(BoxCollider)).Cast<BoxCollider>().Where(c => c.enabled).ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            List<(BoxCollider, BoxCollider)> entered = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (pair.Item1.gameObject == pair.Item2.gameObject || !pair.Item1.bounds.Intersects(pair.Item2.bounds)) continue;
                    now.Add(pair);
                    if (!touching.Contains(pair)) entered.Add(pair);
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                if (!a.gameObject.destroyed) a.gameObject.SendMessage("OnTriggerEnter", b);
                if (!b.gameObject.destroyed) b.gameObject.SendMessage("OnTriggerEnter", a);
            }
        }
    }
}
