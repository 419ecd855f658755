// Stand-in for DOTween's shortcut extensions on engine types (Transform, Material, Light, Camera,
// Component.DOKill): a small working replacement, not the real package. Each shortcut makes a tween
// whose target is the object it is called on and which changes that object's value on the stand-in's clock.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // ---- Transform: position.

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Move(target, () => target.position, x => target.position = x, endValue, duration, 0, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => Move(target, () => target.position, x => target.position = x, new Vector3(endValue, 0f, 0f), duration, 1, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => Move(target, () => target.position, x => target.position = x, new Vector3(0f, endValue, 0f), duration, 2, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
            => Move(target, () => target.position, x => target.position = x, new Vector3(0f, 0f, endValue), duration, 3, snapping);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Move(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, 0, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => Move(target, () => target.localPosition, x => target.localPosition = x, new Vector3(endValue, 0f, 0f), duration, 1, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => Move(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0f, endValue, 0f), duration, 2, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
            => Move(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0f, 0f, endValue), duration, 3, snapping);

        /// <summary>
        /// pathType, pathMode, resolution and gizmoColor are ignored in this stub, and each step's
        /// position comes only from Path.Point with the start position and the eased progress; in
        /// DOTween, PathType.CatmullRom gives a curved path through the waypoints, and resolution
        /// sets how finely that curve is divided.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
            => TweenManager.Make<Vector3, Path, PathOptions>(target, () => target.position, x => target.position = x, new Path(path), duration, default,
                (t, e) => t.endValue.Point(t.startValue, e));

        // ---- Transform: rotation and scale.

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Rotate(target, () => target.rotation, x => target.rotation = x, endValue, duration, mode);
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Rotate(target, () => target.localRotation, x => target.localRotation = x, endValue, duration, mode);

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
            => TweenManager.Make<Quaternion, Quaternion, NoOptions>(target, () => target.rotation, x => target.rotation = x, endValue, duration, default,
                (t, e) => Quaternion.SlerpUnclamped(t.startValue, t.endValue, e));
        public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
            => TweenManager.Make<Quaternion, Quaternion, NoOptions>(target, () => target.localRotation, x => target.localRotation = x, endValue, duration, default,
                (t, e) => Quaternion.SlerpUnclamped(t.startValue, t.endValue, e));

        /// <summary>Turns the transform to face a world point, seen from where it stands.</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration)
            => TweenManager.Make<Quaternion, Vector3, QuaternionOptions>(target, () => target.rotation, x => target.rotation = x, towards, duration, default,
                (t, e) => Quaternion.SlerpUnclamped(t.startValue, Quaternion.LookRotation(t.endValue - target.position), e));

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
            => Move(target, () => target.localScale, x => target.localScale = x, endValue, duration, 0, false);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
            => Move(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, endValue, endValue), duration, 0, false);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
            => Move(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, 0f, 0f), duration, 1, false);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleZ(this Transform target, float endValue, float duration)
            => Move(target, () => target.localScale, x => target.localScale = x, new Vector3(0f, 0f, endValue), duration, 3, false);

        // ---- Material, Light, Camera.

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
            => Colour(target, () => target.color, x => target.color = x, endValue, duration, false);
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, float duration)
            => Colour(target, () => target.color, x => target.color = x, new Color(0f, 0f, 0f, endValue), duration, true);

        public static TweenerCore<float, float, FloatOptions> DOIntensity(this Light target, float endValue, float duration)
            => Float(target, () => target.intensity, x => target.intensity = x, endValue, duration);
        public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera target, float endValue, float duration)
            => Float(target, () => target.fieldOfView, x => target.fieldOfView = x, endValue, duration);

        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        // ---- The value plug-ins the shortcuts share.

        /// <summary>A vector tween; axis 1, 2 or 3 changes only x, y or z and leaves the others as they are at each step.</summary>
        internal static TweenerCore<Vector3, Vector3, VectorOptions> Move(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue,
            float duration, int axis, bool snapping)
            => TweenManager.Make(target, getter, setter, endValue, duration, new VectorOptions { axis = axis, snapping = snapping }, (t, e) =>
            {
                Vector3 v = Vector3.LerpUnclamped(t.startValue, t.endValue, e);
                if (t.plugOptions.snapping) v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
                if (t.plugOptions.axis == 0) return v;
                Vector3 now = t.getter();
                now[t.plugOptions.axis - 1] = v[t.plugOptions.axis - 1];
                return now;
            });

        /// <summary>Fast: every Euler axis turns the short way round to the end angles. LocalAxisAdd: turns by the angles about the local axes.</summary>
        static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rotate(Transform target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter,
            Vector3 endValue, float duration, RotateMode mode)
            => TweenManager.Make(target, getter, setter, endValue, duration, new QuaternionOptions { rotateMode = mode }, (t, e) =>
            {
                if (t.plugOptions.rotateMode == RotateMode.LocalAxisAdd) return t.startValue * Quaternion.Euler(t.endValue * e);
                Vector3 from = t.startValue.eulerAngles;
                var change = new Vector3(Mathf.DeltaAngle(from.x, t.endValue.x), Mathf.DeltaAngle(from.y, t.endValue.y), Mathf.DeltaAngle(from.z, t.endValue.z));
                return Quaternion.Euler(from + change * e);
            });

        internal static TweenerCore<Color, Color, ColorOptions> Colour(object target, DOGetter<Color> getter, DOSetter<Color> setter, Color endValue,
            float duration, bool alphaOnly)
            => TweenManager.Make(target, getter, setter, endValue, duration, new ColorOptions { alphaOnly = alphaOnly }, (t, e) =>
            {
                if (!t.plugOptions.alphaOnly) return Color.LerpUnclamped(t.startValue, t.endValue, e);
                Color now = t.getter();
                now.a = Mathf.LerpUnclamped(t.startValue.a, t.endValue.a, e);
                return now;
            });

        internal static TweenerCore<float, float, FloatOptions> Float(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => TweenManager.Make(target, getter, setter, endValue, duration, default(FloatOptions), (t, e) => Mathf.LerpUnclamped(t.startValue, t.endValue, e));
    }
}
