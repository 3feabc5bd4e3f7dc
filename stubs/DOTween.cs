// Stands in for DOTween (DG.Tweening), the tween library the game calls. A plain stand-in written from the game's calls;
// the real library is not on this machine. Tweens run over the engine stand-in's frames in scaled time (Engine.Tick),
// each from the value at its first frame to the end value over its duration; every Ease is linear; a tween whose
// target was destroyed stops without completing; Engine.Resetting kills them all.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InSine, InQuad, OutQuad, OutCubic, InExpo, InBack, OutBack }

    /// <summary>
    /// Yoyo is the only loop type the game uses: odd loops run backwards.
    /// </summary>
    public enum LoopType { Yoyo }

    public abstract class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        internal readonly Component target;
        internal readonly float duration;
        internal int loops = 1;
        internal bool playing = true;
        internal TweenCallback onComplete;
        bool started;
        float elapsed;

        static Tween()
        {
            Engine.Tick += delta =>
            {
                foreach (Tween t in running.ToArray())
                {
                    if (running.Contains(t)) t.Advance(delta);
                }
            };
            Engine.Resetting += running.Clear;
        }

        internal Tween(Component target, float duration)
        {
            this.target = target;
            this.duration = duration;
            running.Add(this);
        }

        protected abstract void Begin();

        protected abstract void Apply(float p);

        void Advance(float delta)
        {
            if ((object)target != null && target == null)
            {
                Stop();
                return;
            }
            if (!playing) return;
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed += delta;
            bool done = duration <= 0 || (loops > 0 && elapsed >= duration * loops);
            int turn = done ? loops - 1 : (int)(elapsed / duration);
            float p = done ? 1 : elapsed / duration - turn;
            Apply(turn % 2 == 1 ? 1 - p : p);
            if (!done) return;
            Stop();
            if (onComplete != null) onComplete();
        }

        internal void Stop()
        {
            running.Remove(this);
        }

        internal static int KillOf(Component target)
        {
            return running.RemoveAll(t => ReferenceEquals(t.target, target));
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener(Component target, float duration) : base(target, duration)
        {
        }
    }

    sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly T end;
        readonly Func<T, T, float, T> lerp;
        T start;

        internal ValueTweener(Component target, DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp) : base(target, duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.lerp = lerp;
        }

        protected override void Begin()
        {
            start = getter();
        }

        protected override void Apply(float p)
        {
            setter(lerp(start, end, p));
        }
    }

    static class Lerp
    {
        internal static float Of(float a, float b, float p)
        {
            return a + (b - a) * p;
        }

        internal static Vector3 Of(Vector3 a, Vector3 b, float p)
        {
            return new Vector3(Of(a.x, b.x, p), Of(a.y, b.y, p), Of(a.z, b.z, p));
        }

        internal static Color Of(Color a, Color b, float p)
        {
            return new Color(Of(a.r, b.r, p), Of(a.g, b.g, p), Of(a.b, b.b, p), Of(a.a, b.a, p));
        }

        internal static Tweener Float(Component target, DOGetter<float> getter, DOSetter<float> setter, float end, float duration)
        {
            return new ValueTweener<float>(target, getter, setter, end, duration, Of);
        }

        internal static Tweener Vector(Component target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 end, float duration)
        {
            return new ValueTweener<Vector3>(target, getter, setter, end, duration, Of);
        }

        internal static Tweener Colour(Component target, DOGetter<Color> getter, DOSetter<Color> setter, Color end, float duration)
        {
            return new ValueTweener<Color>(target, getter, setter, end, duration, Of);
        }

        internal static Tweener Fade(Component target, DOGetter<Color> getter, DOSetter<Color> setter, float end, float duration)
        {
            return Float(target, () => getter().a, a =>
            {
                Color c = getter();
                setter(new Color(c.r, c.g, c.b, a));
            }, end, duration);
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Lerp.Float(null, getter, setter, endValue, duration);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Lerp.Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Lerp.Float(target, () => target.localPosition.x, x =>
            {
                Vector3 v = target.localPosition;
                target.localPosition = new Vector3(x, v.y, v.z);
            }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Lerp.Float(target, () => target.localPosition.y, y =>
            {
                Vector3 v = target.localPosition;
                target.localPosition = new Vector3(v.x, y, v.z);
            }, endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            // Each Euler angle is lerped on its own, so a turn from 350 to 10 degrees sweeps 340
            // degrees backwards. DOTween's default rotate mode takes the short 20-degree way.
            return Lerp.Vector(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Lerp.Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Kills the tweens made on this very component (not those on its object's other components); returns how many.
        /// </summary>
        public static int DOKill(this Component target)
        {
            return Tween.KillOf(target);
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return Lerp.Colour(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOColor(this Text target, Color endValue, float duration)
        {
            return Lerp.Colour(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Lerp.Fade(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return Lerp.Fade(target, () => target.color, c => target.color = c, endValue, duration);
        }
    }

    public static class DOTweenModuleSprite
    {
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return Lerp.Colour(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return Lerp.Fade(target, () => target.color, c => target.color = c, endValue, duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>
        /// Accepted; every tween here is linear.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        /// <summary>
        /// -1 loops forever (until killed, never completing).
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            // The count is stored as given, so 0 or anything below -1 never completes, just like
            // -1. DOTween instead turns 0 into 1 and anything below -1 into -1.
            t.loops = loops;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.playing = true;
            return t;
        }

        public static void Kill(this Tween t)
        {
            t.Stop();
        }
    }
}
