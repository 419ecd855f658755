/*
 * Drives an object through a chain of tweens described by a PathElemnet entry: move to a start
 * point, rotate to a given orientation, then follow a linear 3D path through a list of transforms.
 * currentIndex picks the entry, and UpdatePath turns that entry's path into world positions just
 * before each run. Every chain is targeted at the transform, so StopAnimation kills it. When the
 * path ends, completion is reported through events or a callback, and the rotation recorded in
 * Start may be restored.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    /// <summary>
    /// Settings for one run. posToMove and roationValue give the target position and rotation of
    /// the lead-in steps. timeMove is the move duration, timeBeforStart is the rotation duration,
    /// and speedRotation is the duration passed to DOPath.
    /// </summary>
    [System.Serializable]
    public class PathElemnet
    {
        public Transform[] path;
        public Transform posToMove, roationValue;
        public bool shouldResetRotation = true;
        public float timeBeforStart = 1.0f,
            timeMove = 1.0f,
            speedRotation = 4f,
            timeInRotation = 4f;
        public UnityEvent end;
    }

    public class MoveObjectPath : MonoBehaviour
    {
        public PathElemnet[] pathElemnets;

        /// <summary>
        /// This holds a snapshot of world positions, so path transforms that move after UpdatePath
        /// are not followed.
        /// </summary>
        private Vector3[] currentPath;

        /// <summary>
        /// The Euler rotation captured in Start, which is restored after a path when
        /// shouldResetRotation is set.
        /// </summary>
        private Vector3 startRot;

        public delegate void VoidCallback();
        private VoidCallback onComplete;

        public UnityEvent end;
        public bool completed;

        public int currentIndex;

        private void Start()
        {
            UpdatePath();
            startRot = transform.rotation.eulerAngles;
        }

        public void StopAnimation()
        {
            DOTween.Kill(transform);
        }

        public void PlayMixAnimation(int index)
        {
            currentIndex = index;
            PlayMixAnimation();
        }

        public void PlayMixAnimation()
        {
            UpdatePath();

            // The path tween is created in OnComplete rather than appended, so it starts from
            // wherever the move and rotation ended. The last DOPath argument, 10, is the path
            // resolution.
            DOTween.Sequence().SetTarget(transform)
                .Append(transform.DOMove(pathElemnets[currentIndex].posToMove.position,
                pathElemnets[currentIndex].timeMove))
                .Append(transform.DORotate(pathElemnets[currentIndex].roationValue.eulerAngles
                , pathElemnets[currentIndex].timeBeforStart, RotateMode.Fast))
                .OnComplete(() =>
                {
                    transform.DOPath(currentPath, pathElemnets[currentIndex].speedRotation, PathType.Linear, PathMode.Full3D, 10)
                    .OnComplete(() =>
                    {
                        // completed is set here but never cleared in this class, so it stays true
                        // after the first finished run.
                        completed = true;
                        end.Invoke();
                        pathElemnets[currentIndex].end.Invoke();

                        if (pathElemnets[currentIndex].shouldResetRotation)
                            transform.DORotate(startRot, 1, RotateMode.Fast);
                    });
                });
        }


        /// <summary>
        /// Runs the same chain as the parameterless overload but reports the end through the given
        /// callback instead of the end events. The callback runs before completed is set, and a
        /// null callback throws when the path finishes.
        /// </summary>
        public void PlayMixAnimation(VoidCallback onComplete)
        {
            UpdatePath();

            this.onComplete = onComplete;

            DOTween.Sequence().SetTarget(transform)
                .Append(transform.DOMove(pathElemnets[currentIndex].posToMove.position,
                pathElemnets[currentIndex].timeMove))
                .Append(transform.DORotate(pathElemnets[currentIndex].roationValue.eulerAngles
                , pathElemnets[currentIndex].timeBeforStart, RotateMode.Fast))
                .OnComplete(() =>
                {
                    transform.DOPath(currentPath, pathElemnets[currentIndex].speedRotation, PathType.Linear, PathMode.Full3D, 10)
                    .OnComplete(() =>
                    {
                        onComplete.Invoke();
                        completed = true;

                        if (pathElemnets[currentIndex].shouldResetRotation)
                            transform.DORotate(startRot, 1, RotateMode.Fast);
                    });
                });
        }

        [ContextMenu("Test")]
        public void Test()
        {
            PlayMixAnimation();
        }

        /// <summary>
        /// Sizes currentPath to the active entry's path and fills it in order with each transform's
        /// world position. An empty path gives an empty array.
        /// </summary>
        private void UpdatePath()
        {
            currentPath = new Vector3[pathElemnets[currentIndex].path.Length];

            for (int i = 0; i < pathElemnets[currentIndex].path.Length; i++)
            {
                currentPath[i] = pathElemnets[currentIndex].path[i].position;
            }
        }
    }

}
