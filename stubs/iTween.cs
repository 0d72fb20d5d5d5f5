// Stand-in for the iTween tween library, written from the game's callers: ScaleTo, MoveTo and
// ValueTo move their values from the start to the end over "time" after "delay", in scaled time
// unless "ignoretimescale" is true, send "onupdate" with the value each frame and "oncomplete" at
// the end. Each tween is a component on its object, so Stop(gameObject) ends them all. Every ease
// type but linear follows one ease-out curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart,
        easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo,
        easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce,
        easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
    }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Scale, Move, Value }

    Kind kind;
    Hashtable args;
    Vector3 from, to;
    float time = 1f, delay, elapsed;
    bool started, realtime, stopped, backwards;
    EaseType ease = EaseType.easeOutExpo;
    LoopType loop = LoopType.none;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

    public static void Stop(GameObject target)
    {
        foreach (var t in target.GetComponentsInChildren<iTween>())
            if (t.gameObject == target) { t.stopped = true; Destroy(t); }
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        var t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        if (args.Contains("time")) t.time = Convert.ToSingle(args["time"]);
        if (args.Contains("delay")) t.delay = Convert.ToSingle(args["delay"]);
        if (args.Contains("easetype")) t.ease = (EaseType)args["easetype"];
        if (args.Contains("looptype")) t.loop = (LoopType)args["looptype"];
        t.realtime = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
    }

    /// <summary>The start values are read when the delay is over, as the tween begins.</summary>
    void Begin()
    {
        started = true;
        if (kind == Kind.Value)
        {
            from = new Vector3(Convert.ToSingle(args["from"]), 0, 0);
            to = new Vector3(Convert.ToSingle(args["to"]), 0, 0);
            return;
        }
        from = kind == Kind.Scale ? transform.localScale : transform.position;
        string key = kind == Kind.Scale ? "scale" : "position";
        to = args.Contains(key) ? (Vector3)args[key] : from;
        if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
    }

    void Update()
    {
        if (stopped) return;
        elapsed += realtime ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!started)
        {
            if (elapsed < delay) return;
            elapsed -= delay;
            Begin();
        }
        float p = time <= 0 ? 1f : Mathf.Clamp01(elapsed / time);
        Apply(backwards ? 1f - p : p);
        if (p < 1f) return;
        Callback("oncomplete", null);
        if (loop == LoopType.none) { stopped = true; Destroy(this); return; }
        if (loop == LoopType.pingPong) backwards = !backwards;
        elapsed = 0;
    }

    void Apply(float p)
    {
        float e = ease == EaseType.linear || p >= 1f ? p : 1f - Mathf.Pow(2f, -10f * p);
        Vector3 v = Vector3.LerpUnclamped(from, to, e);
        if (kind == Kind.Scale) transform.localScale = v;
        else if (kind == Kind.Move) transform.position = v;
        else Callback("onupdate", v.x);
    }

    void Callback(string key, object value)
    {
        if (!args.Contains(key)) return;
        var target = args.Contains(key + "target") ? (GameObject)args[key + "target"] : gameObject;
        target.SendMessage((string)args[key], value);
    }
}
