/*
 * Provides DOTween helpers that tween a transform to a reference transform's world position and
 * rotation, or to a given rotation, and then run an optional callback. Other scripts reach them
 * through a static instance set in Awake.
 */
using DG.Tweening;
using System;
using UnityEngine;

namespace Template
{
    public class ITweenAnimation : MonoBehaviour
    {
        public static ITweenAnimation instance;
        private void Awake()
        {
            // Each Awake overwrites the instance, so the last one to wake is used, and callers
            // must not use it before any Awake has run.
            instance = this;
        }
        public Tween TweenPositionThenRotate(Transform transform, Transform transformRef, float duration, System.Action action = null)
        {
           
            // The move and the rotation each take the full duration in turn, so 0.5 seconds gives
            // 1 second in total, and the callback runs only after both finish.
            return DOTween.Sequence()
                   .Append(transform.DOMove(transformRef.position, duration))
                   .Append(transform.DORotate(transformRef.rotation.eulerAngles, duration))
                   .OnComplete(() =>
                   {
                       if (action != null)
                           action();
                   });
        }
        public Tween TweenRotateThenPosition(Transform transform, Transform transformRef, float duration, System.Action action = null)
        {

             // Same as the method above, but the rotation runs first.
             return DOTween.Sequence()
                   .Append(transform.DORotate(transformRef.rotation.eulerAngles, duration))
                   .Append(transform.DOMove(transformRef.position, duration))
                   .OnComplete(() =>
                   {
                       if (action != null)
                           action();
                   });
        }
        public void TweenRotate(Transform transform, Vector3 rot, float duration, Action action)
        {
            // This returns nothing, so callers cannot kill or chain the tween, and a null action
            // is skipped.
            transform.DORotate(rot, duration).OnComplete(()=> {
                if (action != null)
                    action();
            });
        }
    }
}
