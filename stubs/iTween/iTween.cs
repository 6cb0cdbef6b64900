// A small working replacement of the tween library (not the library), written from its callers
// StarsJumpUp and UpgradeButton: a component that moves, turns or scales its object frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, easeInOutBack }

    private enum Kind { Move, Rotate, Scale }

    private Kind kind;
    private Vector3 from;
    private Vector3 change;
    private float time = 1;
    private float delay;
    private float elapsed;
    /// <summary>
    /// Tweens with no easeType run linearly in this stub; iTween's own default easing is
    /// easeOutExpo.
    /// </summary>
    private EaseType easeType = EaseType.linear;
    private bool pingPong;

    /// <summary>A table from name, value pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd last argument is silently dropped here, whereas iTween logs an error and returns
        // null.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves the object by x, y and z.</summary>
    public static void MoveAdd(GameObject target, Hashtable args)
    {
        iTween tween = Add(target, args, Kind.Move);
        tween.from = target.transform.position;
        tween.change = Amount(args);
    }

    /// <summary>Turns the object by x, y and z fractions of a full turn.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        iTween tween = Add(target, args, Kind.Rotate);
        tween.from = target.transform.eulerAngles;
        tween.change = Amount(args) * 360;
    }

    /// <summary>Scales the object to "scale".</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = Add(target, args, Kind.Scale);
        tween.from = target.transform.localScale;
        tween.change = (Vector3)args["scale"] - tween.from;
    }

    private static iTween Add(GameObject target, Hashtable args, Kind kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        object ease = args["easeType"];
        if (ease != null) tween.easeType = ease is EaseType type ? type : Enum.Parse<EaseType>(ease.ToString());
        // Only the string "pingPong" is recognised here; iTween also accepts its LoopType enum.
        tween.pingPong = "pingPong".Equals(args["loopType"]);
        return tween;
    }

    private static Vector3 Amount(Hashtable args) => new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));

    private static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = (elapsed - delay) / time;
        if (t < 0) return;
        bool done = false;
        if (pingPong)
        {
            t %= 2;
            if (t > 1) t = 2 - t;
        }
        else if (t >= 1)
        {
            t = 1;
            done = true;
        }
        Vector3 now = from + change * Ease(t);
        if (kind == Kind.Move) transform.position = now;
        if (kind == Kind.Rotate) transform.eulerAngles = now;
        if (kind == Kind.Scale) transform.localScale = now;
        if (done) Destroy(this);
    }

    private float Ease(float t)
    {
        switch (easeType)
        {
            case EaseType.easeOutSine:
                return (float)Math.Sin(t * Math.PI / 2);
            case EaseType.easeInOutBack:
                const float s = 1.70158f * 1.525f;
                t *= 2;
                if (t < 1) return 0.5f * t * t * ((s + 1) * t - s);
                t -= 2;
                return 0.5f * (t * t * ((s + 1) * t + s) + 2);
            default:
                return t;
        }
    }
}
