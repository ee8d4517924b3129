// Stand-in for iTween, the Unity tweening library, not iTween itself: written from the scripts' calls.
// A tween is a component on the object that it moves; it runs while the object is active, moves the
// value linearly over "time" seconds of frames, then sends "oncomplete" to "oncompletetarget" (else to
// the tweened object). "looptype" pingPong goes back and forth until stopped. A new tween of the same
// kind on an object replaces the old one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    public enum LoopType { none, pingPong }

    string kind;
    bool local;
    Vector3 from, to;
    float time, elapsed;
    LoopType loop;
    string oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
    }

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
            Destroy(tween);
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.kind == kind) Destroy(old);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.local = args["islocal"] is bool b && b;
        tween.from = tween.Value;
        tween.to = new Vector3(Axis(args, "x", tween.from.x), Axis(args, "y", tween.from.y), Axis(args, "z", tween.from.z));
        tween.time = Axis(args, "time", 1f);
        tween.loop = args["looptype"] is LoopType l ? l : LoopType.none;
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
    }

    static float Axis(Hashtable args, string key, float missing) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : missing;

    Vector3 Value
    {
        get
        {
            switch (kind)
            {
                case "move": return local ? transform.localPosition : transform.position;
                case "rotate": return transform.eulerAngles;
                default: return transform.localScale;
            }
        }
        set
        {
            switch (kind)
            {
                case "move": if (local) transform.localPosition = value; else transform.position = value; break;
                case "rotate": transform.eulerAngles = value; break;
                default: transform.localScale = value; break;
            }
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time <= 0 || elapsed >= time - 1e-4f ? 1f : elapsed / time;
        Value = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
        if (t < 1f) return;
        if (loop == LoopType.pingPong)
        {
            (from, to) = (to, from);
            elapsed = 0;
            return;
        }
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }
}
