// Stand-in for the iTween plug-in: a small working replacement that moves or scales its object over "time" seconds.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Scale }

    Kind kind;
    Vector3 from, to;
    float time = 1f, elapsed;
    LoopType loopType;
    bool stopped;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            h[args[i]] = args[i + 1];
        return h;
    }

    // The object jumps to the given x/y/z of its position and moves back to where it was.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Vector3 to = target.transform.position;
        Launch(target, args, Kind.Move, With(to, args), to);
    }

    // The object jumps to the given x/y/z scale and scales back to what it was.
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 to = target.transform.localScale;
        Launch(target, args, Kind.Scale, With(to, args), to);
    }

    // Scales to the given x/y/z; "looptype" "pingPong" goes back and forth for ever.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localScale;
        Launch(target, args, Kind.Scale, from, With(from, args));
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween t in Tweens(target))
        {
            t.stopped = true;
            Destroy(t);
        }
    }

    static List<iTween> Tweens(GameObject target)
    {
        List<iTween> list = new List<iTween>();
        foreach (Component c in target.components)
            if (c is iTween t && !t.stopped && t != null)
                list.Add(t);
        return list;
    }

    static Vector3 With(Vector3 v, Hashtable args)
    {
        if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]);
        return v;
    }

    static void Launch(GameObject target, Hashtable args, Kind kind, Vector3 from, Vector3 to)
    {
        // A new tween replaces one of the same kind already running on the object, as in iTween.
        foreach (iTween old in Tweens(target))
            if (old.kind == kind)
            {
                old.stopped = true;
                Destroy(old);
            }
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.from = from;
        t.to = to;
        if (args.ContainsKey("time")) t.time = Convert.ToSingle(args["time"]);
        object loop = args["looptype"];
        if (loop is LoopType lt) t.loopType = lt;
        else if (loop != null) t.loopType = (LoopType)Enum.Parse(typeof(LoopType), loop.ToString(), true);
        t.Apply(0f);
    }

    void Apply(float f)
    {
        Vector3 v = from + (to - from) * f;
        if (kind == Kind.Move) transform.position = v;
        else transform.localScale = v;
    }

    void Update()
    {
        if (stopped)
            return;
        elapsed += Time.deltaTime;
        if (time > 0f && elapsed < time)
        {
            Apply(elapsed / time);
            return;
        }
        Apply(1f);
        if (loopType == LoopType.none)
        {
            stopped = true;
            Destroy(this);
            return;
        }
        if (loopType == LoopType.pingPong)
        {
            Vector3 v = from;
            from = to;
            to = v;
        }
        elapsed = time > 0f ? elapsed - time : 0f;
    }
}
