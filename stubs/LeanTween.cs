// Stand-in for the LeanTween tween library: move, scale, rotateZ and color take a held value from
// where it is to the target over the time, a step each engine frame, shaped by the ease.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only five eases exist here; LeanTween's LeanTweenType has many more.
/// </summary>
public enum LeanTweenType { linear, easeOutQuint, punch, easeInCirc, easeOutCirc }

public class LTDescr
{
    internal GameObject target;
    internal float time;
    internal float passed;
    internal Action<float> apply;
    internal LeanTweenType ease;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    /// <summary>How far along the way to the target the value is at t, from 0 to 1.</summary>
    internal float Eased(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutQuint: return 1 - (float)Math.Pow(1 - t, 5);
            case LeanTweenType.punch: return t >= 1 ? 0 : (float)Math.Sin(Math.PI * t);
            case LeanTweenType.easeInCirc: return 1 - (float)Math.Sqrt(1 - t * t);
            case LeanTweenType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
            default: return t;
        }
    }
}

public static class LeanTween
{
    internal static List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(GameObject target, Vector3 to, float time)
    {
        var from = target.transform.position;
        return Add(target, time, e => target.transform.position = from + (to - from) * e);
    }

    public static LTDescr scale(GameObject target, Vector3 to, float time)
    {
        var from = target.transform.localScale;
        return Add(target, time, e => target.transform.localScale = from + (to - from) * e);
    }

    public static LTDescr scale(RectTransform target, Vector3 to, float time)
    {
        return scale(target.gameObject, to, time);
    }

    public static LTDescr rotateZ(GameObject target, float to, float time)
    {
        float from = target.transform.eulerAngles.z;
        return Add(target, time, e => target.transform.eulerAngles = new Vector3(0, 0, from + (to - from) * e));
    }

    public static LTDescr color(RectTransform target, Color to, float time)
    {
        var image = target.GetComponent<Image>();
        var from = image.color;
        return Add(target.gameObject, time, e => image.color = new Color(
            from.r + (to.r - from.r) * e, from.g + (to.g - from.g) * e, from.b + (to.b - from.b) * e, from.a + (to.a - from.a) * e));
    }

    static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        var tween = new LTDescr { target = target, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    internal static void Step(float seconds)
    {
        foreach (var tween in tweens.ToList())
        {
            if (!tween.target)
            {
                tweens.Remove(tween);
                continue;
            }
            tween.passed = Math.Min(tween.passed + seconds, tween.time);
            tween.apply(tween.Eased(tween.passed / tween.time));
            if (tween.passed >= tween.time)
            {
                tweens.Remove(tween);
                if (tween.onComplete != null)
                    tween.onComplete();
            }
        }
    }
}
