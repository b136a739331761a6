// Stand-in for DOTween (DG.Tweening), the tween plug-in: tweens, sequences, eases, loops, delays,
// callbacks and the Transform shortcuts. A manager advances every live tween at the end of each
// frame of the stand-in loop (Engine.FrameEnd) by Time.deltaTime, or Time.unscaledDeltaTime after
// SetUpdate(true). Safe mode as in Unity: a tween whose target was destroyed dies silently, and an
// error inside a callback is logged as a warning. Engine.Reset clears every tween.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct QuaternionOptions { }
    public struct ColorOptions { }
}

namespace DG.Tweening.Core
{
    /// <summary>A tween of a T1 value (read with getter, written with setter) between two T2 values.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        public T2 startValue, endValue;
        readonly Func<T1, T2> read;
        readonly Func<T2, T2, float, T1> lerp;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2> read, Func<T2, T2, float, T1> lerp)
        {
            this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = Math.Max(0, duration);
            this.read = read; this.lerp = lerp;
        }

        internal override void Startup() => Safely(() => startValue = read(getter()));
        internal override void SetValue(float eased) => Safely(() => setter(lerp(startValue, endValue, eased)));
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Unset = 0, Linear = 1, InSine = 2, OutSine = 3, InOutSine = 4, InQuad = 5, OutQuad = 6, InOutQuad = 7,
        InCubic = 8, OutCubic = 9, InOutCubic = 10, InBack = 26, OutBack = 27, InBounce = 29, OutBounce = 30
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    public abstract class Tween
    {
        internal const float Eps = 1e-5f;
        internal float delay, duration, delayElapsed, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool isIndependentUpdate, started, active = true, isSequenced;
        internal object target;
        internal TweenCallback onStart, onUpdate, onComplete;

        internal float FullDuration => loops < 0 ? (duration > 0 ? float.PositiveInfinity : 0) : duration * loops;
        internal bool TargetGone => target is UnityEngine.Object o && !o;

        /// <summary>Reads the start value (after the delay, when the tween starts).</summary>
        internal abstract void Startup();
        /// <summary>Puts the tween at a position within one loop.</summary>
        internal abstract void Apply(float position, int loop);

        /// <summary>Advances by dt seconds: first through the delay, then the tween itself.</summary>
        internal void Advance(float dt)
        {
            if (!started)
            {
                delayElapsed += dt;
                if (delayElapsed < delay - Eps) return;
                dt = Math.Max(0, delayElapsed - delay);
                Begin();
                if (!active) return;
            }
            GoTo(elapsed + dt);
        }

        internal void Begin()
        {
            started = true;
            Startup();
            if (active) Call(onStart);
        }

        /// <summary>Goes to a time since the start (loops included); completes at the end.</summary>
        internal void GoTo(float time)
        {
            elapsed = time;
            bool done = time >= FullDuration - Eps;
            int loop = done ? Math.Max(0, loops - 1) : duration > 0 ? (int)(time / duration) : 0;
            Apply(done ? duration : time - loop * duration, loop);
            if (!active) return;
            Call(onUpdate);
            if (done) { active = false; Call(onComplete); }
        }

        /// <summary>Jumps to the end and fires OnComplete (infinite loops cannot complete, as in DOTween).</summary>
        internal void Finish()
        {
            if (!active || loops < 0) return;
            if (!started) Begin();
            if (active) GoTo(FullDuration);
        }

        internal void Call(TweenCallback callback)
        {
            try { callback?.Invoke(); }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: an error inside a tween callback was taken care of ► " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>Runs a getter or setter; if it fails (its target is gone) the tween dies, as in safe mode.</summary>
        internal void Safely(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                active = false;
                Debug.LogWarning("DOTween: a tween's target or field is missing, the tween was killed ► " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public abstract class Tweener : Tween
    {
        internal abstract void SetValue(float eased);

        internal override void Apply(float position, int loop)
        {
            float p = duration > 0 ? position / duration : 1;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1 - p;
            float e = Eases.Evaluate(ease, p);
            if (loopType == LoopType.Incremental) e += loop;
            SetValue(e);
        }
    }

    /// <summary>Runs its tweens by position in time: Append after the end, Join alongside the previous one.
    /// Its own time is linear (no ease); when it loops, it restarts.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastInsert;
        int currentLoop;

        internal Sequence() { ease = Ease.Linear; }

        internal Sequence Add(float at, Tween t)
        {
            if (t == null || t.isSequenced || !t.active) return this;
            t.isSequenced = true;
            lastInsert = at;
            at += t.delay;
            t.delay = 0;
            if (t.loops < 0) t.loops = 1;
            items.Add((at, t));
            duration = Math.Max(duration, at + t.FullDuration);
            return this;
        }

        internal Sequence AppendTween(Tween t) => Add(duration, t);
        internal Sequence JoinTween(Tween t) => Add(lastInsert, t);

        internal override void Startup() { }

        internal override void Apply(float position, int loop)
        {
            if (loop != currentLoop)
            {
                Play(duration);
                foreach (var item in items) { item.tween.active = true; item.tween.elapsed = 0; }
                currentLoop = loop;
            }
            Play(position);
        }

        void Play(float position)
        {
            foreach (var (at, t) in items.OrderBy(i => i.at).ToList())
            {
                if (!t.active || position < at - Eps) continue;
                if (t.TargetGone) { t.active = false; continue; }
                if (!t.started) t.Begin();
                if (t.active) t.GoTo(Math.Min(position - at, t.FullDuration));
            }
        }
    }

    /// <summary>Waits its duration, then calls back (DOVirtual.DelayedCall).</summary>
    sealed class CallbackTween : Tween
    {
        readonly TweenCallback action;
        internal CallbackTween(TweenCallback action, float duration) { this.action = action; this.duration = Math.Max(0, duration); }
        internal override void Startup() { }
        internal override void Apply(float position, int loop) { if (position >= duration - Eps) Call(action); }
    }

    /// <summary>Keeps the live tweens and advances them at the end of each frame.</summary>
    static class TweenManager
    {
        static readonly List<Tween> live = new List<Tween>();

        static TweenManager()
        {
            Engine.FrameEnd += Update;
            Engine.Resetting += () => { foreach (Tween t in live) t.active = false; live.Clear(); };
        }

        internal static T Add<T>(T t) where T : Tween { live.Add(t); return t; }

        static void Update()
        {
            foreach (Tween t in live.ToList())
            {
                if (!t.active || t.isSequenced) continue;
                if (t.TargetGone) { t.active = false; continue; }
                t.Advance(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            live.RemoveAll(t => !t.active || t.isSequenced);
        }
    }

    static class Eases
    {
        const float C1 = 1.70158f, C3 = C1 + 1;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - MathF.Cos(t * MathF.PI / 2);
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1) / 2;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) * (2 - 2 * t) / 2;
                case Ease.InBack: return C3 * t * t * t - C1 * t * t;
                case Ease.OutBack: return 1 + C3 * (t - 1) * (t - 1) * (t - 1) + C1 * (t - 1) * (t - 1);
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.OutBounce: return OutBounce(t);
                default: return t * (2 - t); // OutQuad, DOTween's default ease
            }
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d; return n * t * t + 0.984375f;
        }
    }

    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Make<float, float, FloatOptions>(null, getter, setter, endValue, duration, v => v, (a, b, e) => a + (b - a) * e);

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            Make<int, int, NoOptions>(null, getter, setter, endValue, duration, v => v, (a, b, e) => (int)Math.Round(a + (b - a) * (double)e));

        public static Sequence Sequence() => TweenManager.Add(new Sequence());

        internal static TweenerCore<T1, T2, TO> Make<T1, T2, TO>(object target, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T1, T2> read, Func<T2, T2, float, T1> lerp) where TO : struct =>
            TweenManager.Add(new TweenerCore<T1, T2, TO>(getter, setter, endValue, duration, read, lerp) { target = target });
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after the delay; like DOTween, it ignores the time scale unless told otherwise.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) =>
            TweenManager.Add(new CallbackTween(callback, delay) { isIndependentUpdate = ignoreTimeScale });
    }

    public static class TweenSettingsExtensions
    {
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        /// <summary>Delays the start; no effect once the tween has started.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (!t.started) t.delay = Math.Max(0, delay); return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (!(t is Sequence)) t.ease = ease; return t; }
        /// <summary>loops: -1 is infinite, 0 counts as 1.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (!t.started) { t.loops = loops < 0 ? -1 : Math.Max(1, loops); t.loopType = loopType; }
            return t;
        }
        /// <summary>True: the tween runs on unscaled time (Time.timeScale does not slow or stop it).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }

        public static Sequence Append(this Sequence s, Tween t) => s.AppendTween(t);
        public static Sequence Join(this Sequence s, Tween t) => s.JoinTween(t);
    }

    public static class TweenExtensions
    {
        /// <summary>Kills the tween; with complete, it first jumps to the end and fires OnComplete.
        /// A tween inside a sequence is driven by the sequence and is not killed on its own.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.isSequenced) return;
            if (complete) t.Complete();
            t.active = false;
        }

        public static void Complete(this Tween t)
        {
            if (t == null || !t.active || t.isSequenced) return;
            t.Finish();
        }
    }

    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) =>
            V3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration) =>
            V3(target, () => target.localScale, v => target.localScale = new Vector3(v.x, target.localScale.y, target.localScale.z), new Vector3(endValue, 0, 0), duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration) =>
            V3(target, () => target.localScale, v => target.localScale = new Vector3(target.localScale.x, v.y, target.localScale.z), new Vector3(0, endValue, 0), duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration) =>
            V3(target, () => target.position, v => target.position = new Vector3(v.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration) =>
            V3(target, () => target.localPosition, v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z), new Vector3(endValue, 0, 0), duration);

        /// <summary>Rotates to the given euler angles the short way round each axis (DOTween's RotateMode.Fast).</summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make<Quaternion, Vector3, QuaternionOptions>(target, () => target.rotation, q => target.rotation = q, endValue, duration, q => q.eulerAngles,
                (a, b, e) => Quaternion.Euler(a.x + Mathf.DeltaAngle(a.x, b.x) * e, a.y + Mathf.DeltaAngle(a.y, b.y) * e, a.z + Mathf.DeltaAngle(a.z, b.z) * e));

        static TweenerCore<Vector3, Vector3, VectorOptions> V3(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            DOTween.Make<Vector3, Vector3, VectorOptions>(target, getter, setter, endValue, duration, v => v, Vector3.LerpUnclamped);
    }
}
