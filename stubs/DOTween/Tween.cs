// Stand-in for DOTween's tweens (Tween, Tweener, TweenerCore, Sequence), their settings and callbacks,
// the eases and the value plug-ins: a small working replacement, not the real package. A tween's time
// runs from 0 through its delay and loops; each point of it sets the target's value with the ease asked for.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal object id;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease;
        internal TweenCallback onComplete, onUpdate, onPlay;
        internal Sequence sequenceParent;
        internal bool active = true, playing = true, complete, startedUp;
        /// <summary>Time into the tween, its delay included.</summary>
        internal float time;
        internal int lastLoop;

        /// <summary>Seconds of one loop.</summary>
        internal abstract float Duration { get; }
        /// <summary>Delay and every loop; infinite for endless loops.</summary>
        internal float Span => loops < 0 ? float.PositiveInfinity : delay + Duration * loops;

        internal abstract void Startup();
        /// <summary>Sets the values for this time (0 to Duration) of one loop.</summary>
        internal abstract void Evaluate(int loop, float loopTime);

        /// <summary>Moves the tween to this time of its whole timeline, calling its callbacks as they are reached.</summary>
        internal void Goto(float to)
        {
            to = Mathf.Max(0f, Mathf.Min(to, Span));
            time = to;
            if (to < delay && !startedUp) return;
            if (!startedUp)
            {
                startedUp = true;
                Startup();
                Call(onPlay);
            }
            float position = Mathf.Max(0f, to - delay);
            float duration = Duration;
            int loop;
            float loopTime;
            if (loops >= 0 && position >= duration * loops - 1E-6f)
            {
                loop = Mathf.Max(0, loops - 1);
                loopTime = duration;
            }
            else
            {
                loop = duration > 0f ? (int)(position / duration) : 0;
                loopTime = position - loop * duration;
            }
            Evaluate(loop, loopTime);
            lastLoop = loop;
            Call(onUpdate);
            bool ended = loops >= 0 && to >= Span - 1E-6f;
            if (ended && !complete)
            {
                complete = true;
                Call(onComplete);
            }
            else if (!ended) complete = false;
        }

        /// <summary>Time into the loop as the value plays it: backwards on the odd loops of a yoyo.</summary>
        internal float Directed(int loop, float loopTime) => loopType == LoopType.Yoyo && loop % 2 == 1 ? Duration - loopTime : loopTime;

        internal void Play()
        {
            playing = true;
            if (startedUp) Call(onPlay);
        }

        internal void Kill(bool completeFirst)
        {
            if (!active) return;
            if (completeFirst && loops >= 0 && !complete) Goto(Span);
            active = false;
            TweenManager.tweens.Remove(this);
        }

        internal bool TargetGone() => target is UnityEngine.Object o && o == null;

        internal static void Call(TweenCallback callback)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        internal static void Log(Exception ex)
        {
            StandIn.Host.Exceptions.Add(ex);
            Debug.LogException(ex);
        }
    }

    /// <summary>A tween that changes one value from where it is when it starts to an end value.</summary>
    public abstract class Tweener : Tween
    {
        internal float duration;
        internal override float Duration => duration;
    }

    /// <summary>A timeline of tweens played one after another.</summary>
    public sealed class Sequence : Tween
    {
        internal readonly List<(float start, Tween tween)> children = new List<(float, Tween)>();
        float lastPosition;

        internal Sequence() { ease = Ease.Linear; }

        internal override float Duration
        {
            get
            {
                float end = 0f;
                foreach (var c in children) end = Mathf.Max(end, c.start + c.tween.Span);
                return end;
            }
        }

        internal void Add(Tween t)
        {
            TweenManager.tweens.Remove(t);
            t.sequenceParent = this;
            if (t.loops < 0) t.loops = 1;
            children.Add((Duration, t));
        }

        internal override void Startup() { }

        internal override void Evaluate(int loop, float loopTime)
        {
            float duration = Duration;
            if (loop > lastLoop)
            {
                Sweep(Directed(lastLoop, duration));
                if (loopType == LoopType.Restart) Sweep(0f);
            }
            float eased = duration > 0f ? Eases.Evaluate(ease, Directed(loop, loopTime), duration) * duration : 0f;
            Sweep(eased);
        }

        /// <summary>Moves the nested tweens to this point of the timeline: in order going forward, in reverse going back.</summary>
        void Sweep(float position)
        {
            float from = lastPosition;
            lastPosition = position;
            if (position >= from)
            {
                foreach (var c in children.ToArray())
                    if (c.start <= position && c.start + c.tween.Span >= from) c.tween.Goto(position - c.start);
            }
            else
            {
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    var c = children[i];
                    if (c.start <= from && c.start + c.tween.Span >= position && c.tween.startedUp) c.tween.Goto(position - c.start);
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>
        /// Delay and loops take effect here even after the tween has started or joined a sequence,
        /// unlike DOTween, which ignores them then.
        /// </summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (t != null) s.Add(t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t.Kill(complete);
        public static int Loops(this Tween t) => t.loops;
        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new WaitUntil(() => !t.active || t.complete);
    }

    /// <summary>The ease curves: the fraction of the change reached at a time of the tween.</summary>
    internal static class Eases
    {
        const float Overshoot = 1.70158f;

        internal static float Evaluate(Ease ease, float time, float duration)
        {
            if (duration <= 0f) return 1f;
            float t = time / duration;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
                case Ease.InBack: return t * t * ((Overshoot + 1f) * t - Overshoot);
                case Ease.OutBack: t -= 1f; return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
                case Ease.OutCirc: t -= 1f; return Mathf.Sqrt(1f - t * t);
                default: return -t * (t - 2f);
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>A tweener of one kind of value: T1 the value, T2 the end given, TPlugOptions how the value is worked out.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;
        internal T1 startValue;
        internal T2 endValue;
        internal TPlugOptions plugOptions;
        /// <summary>The value at an eased fraction of the change.</summary>
        internal Func<TweenerCore<T1, T2, TPlugOptions>, float, T1> plugin;

        internal TweenerCore() { }

        internal override void Startup() => startValue = getter();

        internal override void Evaluate(int loop, float loopTime)
        {
            if (TargetGone()) return;
            setter(plugin(this, Eases.Evaluate(ease, Directed(loop, loopTime), duration)));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
        /// <summary>0 for all axes, else 1, 2 or 3 for the one axis x, y or z that the tween changes.</summary>
        internal int axis;
        internal bool snapping;
    }
    public struct QuaternionOptions
    {
        internal RotateMode rotateMode;
    }
    public struct ColorOptions
    {
        internal bool alphaOnly;
    }
    public struct FloatOptions { }
    public struct NoOptions { }
    public struct PathOptions { }
}

namespace DG.Tweening.Plugins
{
    /// <summary>A path of straight lines through waypoints, walked at an even speed from where the target stands.</summary>
    public sealed class Path
    {
        internal readonly Vector3[] waypoints;

        internal Path(Vector3[] waypoints) { this.waypoints = waypoints ?? new Vector3[0]; }

        internal Vector3 Point(Vector3 start, float fraction)
        {
            var points = new List<Vector3> { start };
            points.AddRange(waypoints);
            float length = 0f;
            for (int i = 1; i < points.Count; i++) length += Vector3.Distance(points[i - 1], points[i]);
            float left = Mathf.Clamp01(fraction) * length;
            for (int i = 1; i < points.Count; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                if (left <= segment && segment > 0f) return Vector3.Lerp(points[i - 1], points[i], left / segment);
                left -= segment;
            }
            return points[points.Count - 1];
        }
    }
}
