// Replacement for iTween: a small tween engine that really moves, scales and turns objects, with the
// arguments that the game passes. Each tween runs as a component on the object that it changes.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutElastic, easeOutBounce }

    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    float elapsed;
    bool begun;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    /// <summary>Turns the whole way from the current angle to the value given, not the shortest way.</summary>
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    /// <summary>Ends every tween on the object where it stands.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToList())
            Destroy(tween);
    }

    /// <summary>A new tween replaces a running one of the same kind, unless all its arguments are the same.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween running = target.components.OfType<iTween>().FirstOrDefault(t => t.kind == kind);
        if (running != null)
        {
            if (running.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(args[k], running.args[k])))
                return;
            Destroy(running);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    Vector3 Value
    {
        get => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.eulerAngles : args["islocal"] is true ? transform.localPosition : transform.position;
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "rotate") transform.eulerAngles = value;
            else if (args["islocal"] is true) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        float run = (elapsed += Time.deltaTime) - Number("delay", 0);
        if (run < 0)
            return;
        if (!begun)
        {
            begun = true;
            from = Value;
            to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
        }
        float time = Number("time", 1);
        LoopType loop = args["looptype"] is LoopType l ? l : LoopType.none;
        if (loop == LoopType.none && run >= time)
        {
            Value = to;
            Destroy(this);
            if (args["oncomplete"] is string message && message != "")
                (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
            return;
        }
        int cycle = (int)(run / time);
        float p = run / time - cycle;
        if (loop == LoopType.pingPong && cycle % 2 == 1)
            p = 1 - p;
        float eased = Ease(args["easetype"] is EaseType e ? e : EaseType.linear, p);
        Value = from + (to - from) * eased;
    }

    static float Ease(EaseType ease, float p)
    {
        if (ease == EaseType.easeOutElastic)
            return p >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * p) * Math.Cos(p * 6 * Math.PI));
        if (ease == EaseType.easeOutBounce)
        {
            // Four falling arcs, each lower than the last, landing on 1.
            float[] ends = { 1 / 2.75f, 2 / 2.75f, 2.5f / 2.75f, 1 }, tops = { 0, 0.75f, 0.9375f, 0.984375f };
            int i = Array.FindIndex(ends, end => p <= end);
            float centre = i == 0 ? 0 : (ends[i - 1] + ends[i]) / 2;
            return 7.5625f * (p - centre) * (p - centre) + tops[i];
        }
        return p;
    }
}
