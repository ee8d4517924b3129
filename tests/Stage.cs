using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine, GameManager and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew and builds the objects that a scene would hold.
public abstract class Stage
{
    protected static GameManager Game => GameManager.Instance;
    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    protected Stage()
    {
        Host.Reset();
        // This clears the private static field behind GameManager.Instance, so no level or flag
        // from an earlier test carries over.
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // The events list, the flag and the ad counters are shared statics that tests assert on,
        // so they are reset here.
        RALNELOR.Instance.Events.Clear();
        RALNELOR.Instance.CustomMoreFunShown = false;
        AdsCalling.Instance.Interstitials = AdsCalling.Instance.CrossPromotions = 0;
    }

    protected static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        // The active state is set before components are added, so an object built inactive
        // receives its components while inactive.
        go.SetActive(active);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    protected static GameObject At(GameObject go, float x, float y)
    {
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    // A parent with n inactive children, each holding the given components.
    protected static GameObject Children(string name, int n, params Type[] components)
    {
        GameObject parent = Obj(name);
        // Children are named name0, name1 and so on in index order, which matches Child(parent,
        // i).
        for (int i = 0; i < n; i++) Obj(name + i, parent, false, components);
        return parent;
    }

    // A target point's collider, hidden until its tool is picked up unless active.
    protected static GameObject Point(string name, float x, float y, bool active = false) => At(Obj(name, null, active, typeof(BoxCollider)), x, y);

    protected static void PressEscape()
    {
        Host.Press(KeyCode.Escape);
        Host.Frame();
    }

    protected static GameObject Child(GameObject go, int index) => go.transform.GetChild(index).gameObject;

    protected static void Down(GameObject go)
    {
        // The pointer sits on the object at press time. Drag moves it only after this.
        Input.mousePosition = go.transform.position;
        go.SendMessage("OnMouseDown");
    }

    // Pressed on the object, dragged with the pointer onto the target, released there.
    protected static void Drag(GameObject go, GameObject target) => Drag(go, target.transform.position);

    protected static void Drag(GameObject go, Vector3 to)
    {
        Down(go);
        // A single OnMouseDrag is sent at the target, followed by the release there.
        Input.mousePosition = to;
        go.SendMessage("OnMouseDrag");
        go.SendMessage("OnMouseUp");
    }

    /// <summary>
    /// This compares to 2 decimal places, so 2.612 passes for 2.61.
    /// </summary>
    protected static void Near(float expected, float actual) => Assert.Equal(expected, actual, 2);

    protected static void Near(float x, float y, GameObject go)
    {
        Near(x, go.transform.position.x);
        Near(y, go.transform.position.y);
    }
}
