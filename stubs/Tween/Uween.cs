// Stand-in for Uween (tweening): TweenA/X/Y/XY/SXY/RZ/C/Null run over the engine's frame loop, set their value each frame and call Then at the end.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Uween;

namespace Uween
{
    // A tween's value is up to three floats (alpha, position, scale, angle, rgb) held in a Vector3.
    public abstract class TweenBase
    {
        /// <summary>
        /// Tweens here are plain objects kept in this static list and stepped by a per-frame loop
        /// callback, whereas Uween's tweens are components added to the GameObject. A new tween of
        /// one kind stops the object's running tween of that kind before it takes its start value.
        /// Delay, Then and the ease methods only set fields that Tick reads each frame.
        /// </summary>
        static readonly List<TweenBase> running = new List<TweenBase>();
        protected GameObject target;
        internal Vector3 from, to;
        internal float delay;
        internal Func<float, float> easing = p => p;
        internal Action then;
        float duration, elapsed;
        int startFrame;
        bool stopped;

        protected abstract Vector3 Value { get; set; }

        // A new tween of the same kind on the same object replaces the running one (whose Then is never called).
        protected static T Start<T>(T tween, GameObject g, float duration, Vector3 to) where T : TweenBase
        {
            running.RemoveAll(t => t.target == null);
            StopAll(g, typeof(T));
            tween.target = g;
            tween.duration = duration;
            tween.from = tween.Value;
            tween.to = to;
            tween.startFrame = Time.frameCount;
            running.Add(tween);
            EngineLoop.EveryFrame(tween.Tick);
            return tween;
        }

        internal static void StopAll(GameObject g, Type kind)
        {
            foreach (var t in running.ToArray())
                if (ReferenceEquals(t.target, g) && (kind == null || t.GetType() == kind)) t.Stop();
        }

        void Stop() { stopped = true; running.Remove(this); }

        // Like a component's Update: time passes only while the object is active; a destroyed object ends the tween silently.
        bool Tick()
        {
            if (stopped) return false;
            if (target == null) { Stop(); return false; }
            if (Time.frameCount == startFrame || !target.activeInHierarchy) return true;
            elapsed += Time.deltaTime;
            if (elapsed < delay) return true;
            float p = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
            Value = p >= 1 ? to : from + (to - from) * easing(p);
            if (p < 1) return true;
            Stop();
            if (then != null) then();
            return false;
        }
    }

    public abstract class TweenVec1 : TweenBase
    {
        public TweenVec1 From(float value)
        {
            from = new Vector3(value, 0, 0);
            Value = from;
            return this;
        }
    }
}

public class TweenA : TweenVec1
{
    public static TweenA Add(GameObject g, float duration, float to) { return Start(new TweenA(), g, duration, new Vector3(to, 0, 0)); }
    protected override Vector3 Value
    {
        get { var gr = target.GetComponent<Graphic>(); return new Vector3(gr != null ? gr.color.a : 1, 0, 0); }
        set
        {
            var gr = target.GetComponent<Graphic>();
            if (gr == null) return;
            var c = gr.color;
            c.a = value.x;
            gr.color = c;
        }
    }
}

public class TweenX : TweenVec1
{
    public static TweenX Add(GameObject g, float duration, float to) { return Start(new TweenX(), g, duration, new Vector3(to, 0, 0)); }
    protected override Vector3 Value
    {
        get { return new Vector3(target.transform.localPosition.x, 0, 0); }
        set { var p = target.transform.localPosition; p.x = value.x; target.transform.localPosition = p; }
    }
}

public class TweenY : TweenVec1
{
    public static TweenY Add(GameObject g, float duration, float to) { return Start(new TweenY(), g, duration, new Vector3(to, 0, 0)); }
    protected override Vector3 Value
    {
        get { return new Vector3(target.transform.localPosition.y, 0, 0); }
        set { var p = target.transform.localPosition; p.y = value.x; target.transform.localPosition = p; }
    }
}

public class TweenXY : TweenBase
{
    public static TweenXY Add(GameObject g, float duration, Vector2 to) { return Start(new TweenXY(), g, duration, to); }
    protected override Vector3 Value
    {
        get { return (Vector2)target.transform.localPosition; }
        set { target.transform.localPosition = new Vector3(value.x, value.y, target.transform.localPosition.z); }
    }
}

// Scale x and y together: the value is the x scale and y follows it.
public class TweenSXY : TweenVec1
{
    public static TweenSXY Add(GameObject g, float duration, float to) { return Start(new TweenSXY(), g, duration, new Vector3(to, 0, 0)); }
    protected override Vector3 Value
    {
        get { return new Vector3(target.transform.localScale.x, 0, 0); }
        set { target.transform.localScale = new Vector3(value.x, value.x, target.transform.localScale.z); }
    }
}

public class TweenRZ : TweenVec1
{
    public static TweenRZ Add(GameObject g, float duration, float to) { return Start(new TweenRZ(), g, duration, new Vector3(to, 0, 0)); }
    protected override Vector3 Value
    {
        get { return new Vector3(target.transform.localEulerAngles.z, 0, 0); }
        set { var e = target.transform.localEulerAngles; e.z = value.x; target.transform.localEulerAngles = e; }
    }
}

// Colour (r, g, b) of the object's Graphic.
public class TweenC : TweenBase
{
    public static TweenC Add(GameObject g, float duration, Vector3 to) { return Start(new TweenC(), g, duration, to); }
    protected override Vector3 Value
    {
        get { var gr = target.GetComponent<Graphic>(); return gr != null ? new Vector3(gr.color.r, gr.color.g, gr.color.b) : Vector3.one; }
        set
        {
            var gr = target.GetComponent<Graphic>();
            if (gr != null) gr.color = new Color(value.x, value.y, value.z, gr.color.a);
        }
    }
}

// A timer: sets nothing, calls Then after its duration.
public class TweenNull : TweenBase
{
    public static TweenNull Add(GameObject g, float duration) { return Start(new TweenNull(), g, duration, Vector3.zero); }
    protected override Vector3 Value { get { return Vector3.zero; } set { } }
}

public static class FluentSyntax
{
    public static T Delay<T>(this T tween, float seconds) where T : TweenBase { tween.delay = seconds; return tween; }
    public static T Then<T>(this T tween, Action callback) where T : TweenBase { tween.then = callback; return tween; }
    // Stops the object's tweens where they are; their Then is not called.
    public static void PauseTweens(this GameObject g) { TweenBase.StopAll(g, null); }
    internal static T Ease<T>(T tween, Func<float, float> f) where T : TweenBase { tween.easing = f; return tween; }
}

public static class Cubic
{
    public static T EaseInCubic<T>(this T t) where T : TweenBase { return FluentSyntax.Ease(t, p => p * p * p); }
    public static T EaseOutCubic<T>(this T t) where T : TweenBase { return FluentSyntax.Ease(t, p => 1 - (1 - p) * (1 - p) * (1 - p)); }
    public static T EaseInOutCubic<T>(this T t) where T : TweenBase
    {
        return FluentSyntax.Ease(t, p => p < 0.5f ? 4 * p * p * p : 1 - 4 * (1 - p) * (1 - p) * (1 - p));
    }
}

public static class Quart
{
    public static T EaseOutQuart<T>(this T t) where T : TweenBase { return FluentSyntax.Ease(t, p => 1 - (1 - p) * (1 - p) * (1 - p) * (1 - p)); }
}

public static class Quint
{
    public static T EaseInQuint<T>(this T t) where T : TweenBase { return FluentSyntax.Ease(t, p => p * p * p * p * p); }
}

public static class Sine
{
    public static T EaseInSine<T>(this T t) where T : TweenBase { return FluentSyntax.Ease(t, p => 1 - Mathf.Cos(p * Mathf.PI / 2)); }
    public static T EaseOutSine<T>(this T t) where T : TweenBase { return FluentSyntax.Ease(t, p => Mathf.Sin(p * Mathf.PI / 2)); }
}

public static class Back
{
    // Overshoots past the end by an amount set by s before settling.
    public static T EaseOutBackWith<T>(this T t, float s) where T : TweenBase
    {
        return FluentSyntax.Ease(t, p => { float q = p - 1; return 1 + (s + 1) * q * q * q + s * q * q; });
    }
}
