// Stand-in for the LeanTween package (tweens): scale and value tweens with ease and delay, run frame by
// frame on the engine loop.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only two ease types exist here; the LeanTween package offers many more, such as easeOutQuad and
/// easeOutBounce.
/// </summary>
public enum LeanTweenType { linear, easeInOutSine }

/// <summary>
/// Only setEase and setDelay are offered here; the package's LTDescr also has setOnComplete,
/// setLoopPingPong and many more.
/// </summary>
public class LTDescr
{
    internal GameObject target;
    internal Action<float> apply;
    internal float from, end, time, delay, elapsed;
    internal LeanTweenType ease = LeanTweenType.linear;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }

    internal bool Step(float dt)
    {
        if (!target) return false;
        if (delay > 0) { delay -= dt; return true; }
        elapsed += dt;
        float t = Math.Min(1f, time <= 0 ? 1f : elapsed / time);
        if (ease == LeanTweenType.easeInOutSine) t = (float)(-(Math.Cos(Math.PI * t) - 1) / 2);
        apply(from + (end - from) * t);
        return elapsed < time;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    class Runner : MonoBehaviour
    {
        void Update()
        {
            foreach (LTDescr d in tweens.ToArray()) if (!d.Step(Time.deltaTime)) tweens.Remove(d);
        }
    }

    static LTDescr Add(LTDescr d)
    {
        if (UnityEngine.Object.FindObjectsOfType<Runner>().Length == 0)
        {
            GameObject go = new GameObject("LeanTween");
            go.AddComponent<Runner>();
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
        tweens.Add(d);
        return d;
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        // The scale it starts from is read when the tween begins, after its delay.
        Vector3? from = null;
        Action<float> apply = r =>
        {
            from = from ?? gameObject.transform.localScale;
            gameObject.transform.localScale = from.Value + (to - from.Value) * r;
        };
        return Add(new LTDescr { target = gameObject, apply = apply, from = 0, end = 1, time = time });
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return Add(new LTDescr { target = gameObject, apply = callOnUpdate, from = from, end = to, time = time });
    }
}
