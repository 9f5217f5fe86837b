// Small working replacement of the iTween tween library: MoveTo (world position), ScaleTo and
// RotateTo (Euler angles) of a GameObject over scaled time, with "time" (0 lands at once) and
// "easetype". A new tween of one kind replaces the running one of that kind on the object.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Tweens sit in one static list that the engine's tick advances and its reset empties; each keeps
/// its start value and writes eased values until its time is up.
/// </summary>
public class iTween
{
    public enum EaseType { linear, easeOutExpo, easeOutBounce }

    enum Kind { Move, Scale, Rotate }
    readonly GameObject target;
    readonly Kind kind;
    readonly Vector3 from, to;
    readonly float time;
    readonly EaseType ease;
    float elapsed;

    static readonly List<iTween> tweens = new List<iTween>();
    static iTween()
    {
        Engine.tickers.Add(Tick);
        Engine.resets.Add(tweens.Clear);
    }

    iTween(GameObject target, Kind kind, Hashtable args, string key)
    {
        this.target = target; this.kind = kind;
        from = Read(target);
        // Only this key, "time" and "easetype" are read; "delay" and "oncomplete", which iTween
        // honours, are ignored here.
        var v = args[key];
        to = v is Transform t ? (kind == Kind.Move ? t.position : kind == Kind.Scale ? t.localScale : t.eulerAngles) : (Vector3)v;
        time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1;
        var e = args["easetype"];
        ease = e is EaseType et ? et : e is string s ? (EaseType)System.Enum.Parse(typeof(EaseType), s) : EaseType.easeOutExpo;
    }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(new iTween(target, Kind.Move, args, "position")); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(new iTween(target, Kind.Scale, args, "scale")); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(new iTween(target, Kind.Rotate, args, "rotation")); }

    static void Launch(iTween t)
    {
        tweens.RemoveAll(o => o.target == t.target && o.kind == t.kind);
        if (t.time <= 0) t.Write(t.to);
        else tweens.Add(t);
    }

    Vector3 Read(GameObject go) =>
        kind == Kind.Move ? go.transform.position : kind == Kind.Scale ? go.transform.localScale : go.transform.eulerAngles;

    void Write(Vector3 v)
    {
        if (kind == Kind.Move) target.transform.position = v;
        else if (kind == Kind.Scale) target.transform.localScale = v;
        else target.transform.eulerAngles = v;
    }

    static void Tick(float dt)
    {
        foreach (var t in tweens.ToList())
        {
            if (t.target == null) { tweens.Remove(t); continue; }
            t.elapsed += dt;
            float f = Mathf.Clamp01(t.elapsed / t.time);
            float k = f >= 1 ? 1 : t.ease == EaseType.linear ? Easing.Linear(f) : t.ease == EaseType.easeOutBounce ? Easing.OutBounce(f) : Easing.OutExpo(f);
            t.Write(Vector3.LerpUnclamped(t.from, t.to, k));
            if (f >= 1) tweens.Remove(t);
        }
    }
}
