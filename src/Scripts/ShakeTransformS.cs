/*
 * Shakes the object along a fixed path with DOTween. Start copies the path transforms' world
 * positions. Shake then locks step switching, tweens through those positions linearly, and on
 * completion sets completed and raises endShake. Shake must run after Start, since the path array
 * is built there.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using PopcornPressure_DORDEREN_12;
using DG.Tweening;

namespace PopcornPressure_DORDEREN_12
{
    #region o
    public class ShakeTransformS : MonoBehaviour
    {
        public delegate void VoidCallback();

        /// <summary>
        /// Passed to DOPath as the duration in seconds, so a larger value gives a slower shake.
        /// </summary>
        public float speed;
        public Transform[] path;
        Vector3[] currentPath;
        public UnityEvent endShake;
        public bool completed;
        public RotateToEmpty rotateToEmpty;

        void Start()
        {
            // Positions are copied once, so moving the path transforms later does not change the
            // shake.
            currentPath = new Vector3[path.Length];
            for (int i = 0; i < path.Length; i++)
            {
                currentPath[i] = path[i].position;
            }
        }

        public void StopAnimation()
        {
            transform.DOKill(true);
        }

        public void Shake()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }

            transform.DOPath(currentPath, speed, PathType.Linear).OnComplete(() =>
            {
                completed = true;
                endShake.Invoke();
            });
        }

        public void ResetObject()
        {
            rotateToEmpty.isRotateNow = false;
            rotateToEmpty.ResetRotation();
        }
    }
    #endregion
}
