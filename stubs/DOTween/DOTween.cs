// Stand-in for DOTween's entry points (DG.Tweening.DOTween, the enums and the tween manager): a small
// working replacement, not the real package. Tweens advance on the engine stand-in's clock, once a frame
// (after Update, before LateUpdate), and a new scene (StandIn.Host.NewScene) clears them.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only six eases, unlike DOTween's Ease, which has many more, such as InSine and
    /// OutBounce.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutQuad, InBack, OutBack, OutCirc }
    /// <summary>
    /// DOTween's LoopType also has Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }
    /// <summary>
    /// DOTween's RotateMode also has FastBeyond360 and WorldAxisAdd, which this stub lacks.
    /// </summary>
    public enum RotateMode { Fast, LocalAxisAdd }
    /// <summary>
    /// DOTween's PathType also has CatmullRom and CubicBezier, which this stub lacks.
    /// </summary>
    public enum PathType { Linear }
    public enum PathMode { Full3D }

    public static class DOTween
    {
        public static Sequence Sequence(object target = null)
        {
            var s = new Sequence { target = target };
            TweenManager.Add(s);
            return s;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => ShortcutExtensions.Float(null, getter, setter, endValue, duration);

        /// <summary>Kills the tweens whose target or id is the given object; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
            => TweenManager.KillWhere(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId), complete);

        public static int KillAll(bool complete = false) => TweenManager.KillWhere(t => true, complete);

        public static bool IsTweening(object targetOrId)
            => TweenManager.tweens.Any(t => t.active && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId)));

        public static int PauseAll()
        {
            int count = 0;
            foreach (Tween t in TweenManager.tweens.ToList())
                if (t.active && t.playing) { t.playing = false; count++; }
            return count;
        }

        public static int PlayAll()
        {
            int count = 0;
            foreach (Tween t in TweenManager.tweens.ToList())
                if (t.active && !t.playing && !t.complete) { t.Play(); count++; }
            return count;
        }
    }

    /// <summary>Keeps the running tweens and advances them once a frame of StandIn.Host.</summary>
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            StandIn.Host.frameHooks.Add(Update);
            StandIn.Host.resets.Add(tweens.Clear);
        }

        internal static void Add(Tween t) => tweens.Add(t);

        internal static TweenerCore<T1, T2, TOptions> Make<T1, T2, TOptions>(object target, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            TOptions options, Func<TweenerCore<T1, T2, TOptions>, float, T1> plugin) where TOptions : struct
        {
            var t = new TweenerCore<T1, T2, TOptions>
            {
                target = target, getter = getter, setter = setter, endValue = endValue, duration = duration,
                plugOptions = options, plugin = plugin, ease = Ease.OutQuad
            };
            Add(t);
            return t;
        }

        internal static int KillWhere(Func<Tween, bool> match, bool complete)
        {
            int count = 0;
            foreach (Tween t in tweens.ToList())
                if (t.active && match(t)) { t.Kill(complete); count++; }
            return count;
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToList())
            {
                if (!t.active) continue;
                if (t.TargetGone()) { t.Kill(false); continue; }
                if (!t.playing) continue;
                try
                {
                    t.Goto(t.time + dt);
                }
                catch (Exception ex)
                {
                    Tween.Log(ex);
                    t.Kill(false);
                    continue;
                }
                if (t.complete && t.active) t.Kill(false);
            }
        }
    }
}
