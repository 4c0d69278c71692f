// A small replacement for DOTween, written from its callers in src/: not DOTween. Tweens advance on
// the stand-in's frames by Time.deltaTime, through a behaviour of their own.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public delegate void TweenCallback();

public enum Ease { Linear, OutBack }

public class Tween
{
    internal float duration, elapsed;
    internal Action start;
    internal Action<float> apply;
    TweenCallback onComplete;
    Ease ease;
    bool started, killed, over;

    /// <summary>A new tween plays by itself until a sequence takes it.</summary>
    internal Tween(float duration)
    {
        this.duration = duration;
        DOTween.Playing.Add(this);
    }

    public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
    public Tween SetEase(Ease ease) { this.ease = ease; return this; }
    public void Kill() => killed = true;

    /// <summary>Plays to the given time since its start; true once it is over or killed.</summary>
    internal bool Goto(float time)
    {
        if (killed || over) return true;
        if (!started) { started = true; start?.Invoke(); }
        elapsed = time;
        Apply(time);
        if (time < duration) return false;
        over = true;
        onComplete?.Invoke();
        return true;
    }

    internal virtual void Apply(float time)
    {
        // u is the progress less one, as OutBack's curve is written: 1 + 2.70158u³ + 1.70158u².
        float u = duration > 0 ? Mathf.Clamp01(time / duration) - 1 : 0;
        apply?.Invoke(ease == Ease.OutBack ? 1 + 2.70158f * u * u * u + 1.70158f * u * u : u + 1);
    }
}

public class Sequence : Tween
{
    readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
    float lastStart;

    internal Sequence() : base(0) { }

    public Sequence Append(Tween tween)
    {
        lastStart = duration;
        return Join(tween);
    }

    public Sequence Join(Tween tween)
    {
        DOTween.Playing.Remove(tween);
        items.Add((lastStart, tween));
        duration = Math.Max(duration, lastStart + tween.duration);
        return this;
    }

    public Sequence AppendInterval(float interval)
    {
        duration += interval;
        return this;
    }

    public Sequence AppendCallback(TweenCallback callback) => Append(new Tween(0).OnComplete(callback));

    internal override void Apply(float time)
    {
        foreach (var (at, tween) in items)
            if (time >= at) tween.Goto(time - at);
    }
}

public static class DOTween
{
    static DOTweenComponent runner;

    public static Sequence Sequence() => new Sequence();

    /// <summary>The tweens that play by themselves, on a runner that lives as long as the world.</summary>
    internal static List<Tween> Playing
    {
        get
        {
            if (runner == null || !runner.gameObject.activeSelf)
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            return runner.playing;
        }
    }

    /// <summary>Tweens from the value that the target has when the tween starts.</summary>
    internal static Tween To<T>(Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp, float duration)
    {
        T from = default;
        return new Tween(duration) { start = () => from = get(), apply = t => set(lerp(from, end, t)) };
    }
}

class DOTweenComponent : MonoBehaviour
{
    internal readonly List<Tween> playing = new List<Tween>();

    void Update()
    {
        foreach (var tween in playing.ToArray())
            if (tween.Goto(tween.elapsed + Time.deltaTime)) playing.Remove(tween);
    }
}

public static class ShortcutExtensions
{
    public static Tween DOScale(this Transform target, Vector3 endValue, float duration) =>
        DOTween.To(() => target.localScale, v => target.localScale = v, endValue, (a, b, t) => a + (b - a) * t, duration);

    public static Tween DOScale(this Transform target, float endValue, float duration) => target.DOScale(Vector3.one * endValue, duration);

    public static Tween DOColor(this Image target, Color endValue, float duration) =>
        DOTween.To(() => target.color, c => target.color = c, endValue,
            (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t), duration);
}
