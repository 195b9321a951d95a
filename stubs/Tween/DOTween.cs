// Stand-in for DOTween (tweening): DOTween.To, DOLocalMove, DOAnchorPos; tweens run over the engine's frame loop and call OnUpdate/OnComplete.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Each tween is stepped by a per-frame loop callback and reads its start value on its first
    /// tick. Only four eases are offered here, where DOTween's Ease has many more, and OutQuad is
    /// the default, as it is in DOTween.
    /// </summary>
    public enum Ease { Linear, OutQuad, InCubic, OutCubic }

    public class Tweener
    {
        readonly Func<Action<float>> begin;
        readonly float duration;
        Func<float, float> ease = Easing(Ease.OutQuad);
        Action onUpdate, onComplete;
        Action<float> set;
        float elapsed;

        // begin() runs at the tween's first update: it takes the start value and gives the setter of the eased fraction.
        // With a target, the tween dies silently once the target is destroyed.
        internal Tweener(Func<Action<float>> begin, float duration, UnityEngine.Object target)
        {
            this.begin = begin;
            this.duration = duration;
            int born = Time.frameCount;
            bool targeted = target != null;
            EngineLoop.EveryFrame(() => Time.frameCount == born || Tick(targeted && target == null));
        }

        public Tweener SetEase(Ease e) { ease = Easing(e); return this; }
        public Tweener OnUpdate(Action callback) { onUpdate = callback; return this; }
        public Tweener OnComplete(Action callback) { onComplete = callback; return this; }

        bool Tick(bool targetGone)
        {
            if (targetGone) return false;
            if (set == null) set = begin();
            elapsed += Time.deltaTime;
            float p = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            set(p >= 1 ? 1 : ease(p));
            if (onUpdate != null) onUpdate();
            if (p < 1) return true;
            if (onComplete != null) onComplete();
            return false;
        }

        static Func<float, float> Easing(Ease e)
        {
            switch (e)
            {
                case Ease.OutQuad: return p => 1 - (1 - p) * (1 - p);
                case Ease.InCubic: return p => p * p * p;
                case Ease.OutCubic: return p => 1 - (1 - p) * (1 - p) * (1 - p);
                default: return p => p;
            }
        }
    }

    public static class DOTween
    {
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new Tweener(() => { float from = getter(); return e => setter(from + (endValue - from) * e); }, duration, null);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return new Tweener(() => { Vector3 from = t.localPosition; return e => t.localPosition = from + (endValue - from) * e; }, duration, t);
        }

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration)
        {
            return new Tweener(() => { Vector2 from = t.anchoredPosition; return e => t.anchoredPosition = from + (endValue - from) * e; }, duration, t);
        }
    }
}
