// Replaces iTween, the tween library of the scripts' idle effects: a small working replacement
// written from this project's calls. Each tween is an iTween component on its object and runs
// on the engine stand-in's clock.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each call becomes a component that waits out its delay. It then moves, turns or scales its
/// object from where the object is at that moment toward the target, running once, looping or
/// ping-ponging.
/// </summary>
public class iTween : MonoBehaviour
{
    /// <summary>
    /// iTween has many more ease types. Here any other easetype text falls back to easeOutExpo.
    /// </summary>
    public enum EaseType { linear, easeOutSine, easeOutElastic }

    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    bool paused, running;
    float delay, time, elapsed, last;
    Vector3 from, to;

    // Keys and values in pairs; keys in any case.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

    // Its tweens stop where they are.
    public static void Pause(GameObject target) { SetPaused(target, true); }

    // Its tweens go on from where they were.
    public static void Resume(GameObject target) { SetPaused(target, false); }

    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.components.OfType<iTween>())
            Destroy(t);
    }

    static void SetPaused(GameObject target, bool value)
    {
        foreach (iTween t in target.components.OfType<iTween>())
            t.paused = value;
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.last = Time.time;
        t.delay = Number("delay", args, 0);
    }

    static float Number(string key, Hashtable args, float otherwise)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    string Text(string key, string otherwise)
    {
        return args.Contains(key) ? args[key].ToString().ToLowerInvariant() : otherwise;
    }

    void Update()
    {
        float dt = Time.time - last;
        last = Time.time;
        if (paused)
            return;
        if (!running)
        {
            delay -= dt;
            if (delay > 0)
                return;
            running = true;
            Begin();
            dt = -delay;
        }
        elapsed += dt;
        float p = time > 0 ? elapsed / time : 1;
        string loop = Text("looptype", "none");
        if (loop == "none" && p >= 1)
        {
            Write(to);
            Destroy(this);
            return;
        }
        if (loop == "loop")
            p %= 1;
        if (loop == "pingpong")
            p = 1 - Math.Abs(p % 2 - 1);
        Write(from + (to - from) * Eval(p));
    }

    // Reads the start when the delay is over; an axis not given keeps its value.
    void Begin()
    {
        from = Read();
        if (kind == "move")
            to = args.Contains("position") ? (Vector3)args["position"] : from;
        else
            to = new Vector3(Number("x", args, from.x), Number("y", args, from.y), Number("z", args, from.z));
        // Speed, in units or degrees a second, wins over time.
        time = args.Contains("speed") ? Vector3.Distance(from, to) / Number("speed", args, 1) : Number("time", args, 1);
    }

    Vector3 Read()
    {
        if (kind == "move")
            return (bool)(args["islocal"] ?? false) ? transform.localPosition : transform.position;
        return kind == "rotate" ? transform.rotation.eulerAngles : transform.localScale;
    }

    void Write(Vector3 v)
    {
        if (kind == "rotate")
            transform.rotation = Quaternion.Euler(v);
        else if (kind == "scale")
            transform.localScale = v;
        else if ((bool)(args["islocal"] ?? false))
            transform.localPosition = v;
        else
            transform.position = v;
    }

    float Eval(float p)
    {
        switch (Text("easetype", "easeoutexpo"))
        {
            case "linear":
                return p;
            case "easeoutsine":
                return (float)Math.Sin(p * Math.PI / 2);
            case "easeoutelastic":
                return p <= 0 || p >= 1 ? p : (float)(Math.Pow(2, -10 * p) * Math.Sin((p * 10 - 0.75) * 2 * Math.PI / 3) + 1);
            default:
                return p >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * p));
        }
    }
}
