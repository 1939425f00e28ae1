// Stand-in for DOTween (DG.Tweening): a small working replacement for the calls the scripts make.
// Each tween waits out its delay, reads its start value, moves to its end value over its duration
// as the engine stand-in runs the frames, then calls OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public delegate void TweenCallback();

public enum RotateMode { Fast }

public class Tweener
{
    internal Func<Vector3> getter;
    internal Action<Vector3> setter;
    internal Vector3 start, end;
    internal float duration, delay, elapsed;
    bool begun;
    TweenCallback onComplete;

    public Tweener OnComplete(TweenCallback action)
    {
        onComplete = action;
        return this;
    }

    public Tweener SetDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    /// <summary>Returns false once the tween has ended.</summary>
    internal bool Advance(float dt)
    {
        elapsed += dt;
        if (elapsed < delay) return true;
        if (!begun)
        {
            start = getter();
            begun = true;
        }
        // Progress is linear from start to end, unlike DOTween, whose default ease is OutQuad.
        float t = duration <= 0 ? 1 : (elapsed - delay) / duration;
        setter(t < 1 ? Vector3.Lerp(start, end, t) : end);
        if (t < 1) return true;
        try { onComplete?.Invoke(); }
        catch (Exception e) { Engine.Log(e); }
        return false;
    }
}

public static class DOTween
{
    static readonly List<Tweener> tweens = new List<Tweener>();

    public static void Init() { }

    public static void KillAll() => tweens.Clear();

    internal static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
    {
        Tweener tween = new Tweener { getter = getter, setter = setter, end = end, duration = duration };
        tweens.Add(tween);
        return tween;
    }

    /// <summary>Called by the engine stand-in once a frame.</summary>
    public static void Update(float dt)
    {
        foreach (Tweener tween in tweens.ToArray())
            if (!tween.Advance(dt)) tweens.Remove(tween);
    }
}

/// <summary>Single values ride in x.</summary>
public static class ShortcutExtensions
{
    public static Tweener DOFade(this tk2dSprite target, float endValue, float duration) =>
        DOTween.To(() => new Vector3(target.color.a, 0), v => target.color.a = v.x, new Vector3(endValue, 0), duration);

    public static Tweener DOFade(this AudioSource target, float endValue, float duration) =>
        DOTween.To(() => new Vector3(target.volume, 0), v => target.volume = v.x, new Vector3(endValue, 0), duration);

    public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
        DOTween.To(() => target.position, v => target.position = v, endValue, duration);

    public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
        DOTween.To(() => new Vector3(target.position.x, 0), v => target.position = new Vector3(v.x, target.position.y, target.position.z),
            new Vector3(endValue, 0), duration);

    public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
        DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration);

    /// <summary>
    /// The rotation mode is ignored and the Euler angles are lerped one component at a time, so a
    /// turn can go the long way round, unlike RotateMode.Fast in DOTween, which takes the shortest
    /// path.
    /// </summary>
    public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) =>
        DOTween.To(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
}
