/*
 * Swims a fish along named routes. GoTo picks a route's next point and turns the fish toward it
 * with a DOTween look-at. When that tween, or a stop-point move, finishes, GoTo calls itself again
 * for the same route, so the route loops until another GoTo changes currentMove. Meanwhile Update
 * pushes the fish forward at speed on every unpaused frame and clamps its local x and z inside a
 * box around centerTopPoint. The first route starts two seconds after Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using Template;

namespace FishBehaviorJO335
{
    /// <summary>
    /// One route: its points, its travel speed, an event raised when the route becomes current, and
    /// the point indices at which the fish halts to turn before moving.
    /// </summary>
    [Serializable]
    public class MoveRules
    {
        public string moveName;
        /// <summary>
        /// Next point to use; sequential routes wrap it back to 0 after the last point.
        /// </summary>
        public int currentIndex;
        public float speed;
        public UnityEvent start;
        public Transform[] points;
        public bool isRandom;
        public int[] isStopInPoint;
        /// <summary>
        /// Index of the point last picked in order, read by the stop check in GoTo; the random
        /// branch leaves it unchanged.
        /// </summary>
        [HideInInspector]
        public int currentIndexPoint;
    }

    public class FishMove : MonoBehaviour
    {
        public string firstMove;
        public float minDurationRot;
        public float maxDurationRot;
        public Transform centerTopPoint;
        public float radius;
        public MoveRules[] rules;
        private Transform point;
        [Header("On Play")]
        public float speed;
        public string currentMove;
        public float durationRot;
        /// <summary>
        /// Per-axis half-extents of the clamp box, recomputed each frame.
        /// </summary>
        private Vector3 offcet;
        // Start is called before the first frame update
        void Start()
        {
            StartCoroutine(GoToPos());
        }
        IEnumerator GoToPos()
        {
             yield return new WaitForSeconds(2f);
             GoTo(firstMove);
        }

        void Update()
        {
            if (PauseManager.instance.isPaused)
            {
                return;
            }
            
            // Adds the world forward direction to localPosition, at speed units per second.
            transform.localPosition += transform.forward * Time.deltaTime * speed;

            if (!point)
            {
                return;
            }

            // A point offset (3, 0, 4) from the center with radius 2 gives half-extents (1.2, 0,
            // 1.6), so x stays within 1.2 and z within 1.6 of the center; y is not clamped.
            offcet = (point.localPosition - centerTopPoint.localPosition).normalized * radius;
            offcet = new Vector3(Mathf.Abs(offcet.x), Mathf.Abs(offcet.y), Mathf.Abs(offcet.z));

            transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, centerTopPoint.localPosition.x - offcet.x, centerTopPoint.localPosition.x + offcet.x), transform.localPosition.y, Mathf.Clamp(transform.localPosition.z, centerTopPoint.localPosition.z - offcet.z, centerTopPoint.localPosition.z + offcet.z));
        }
        public void GoTo(string moveName)
        {
            // Kills tweens on this transform without completing them, so the previous route's
            // OnComplete callbacks do not fire.
            DOTween.Kill(transform, false);
            // A name that matches no rule leaves point and speed as they were once the tweens are
            // killed.
            foreach(MoveRules item in rules)
            { 
                if(item.moveName == moveName)
                {
                    // The start event fires only on a change of route, not for each point.
                    if(currentMove != moveName)
                    {
                        item.start.Invoke();
                        currentMove = moveName;
                    }
                    if(item.isRandom)
                    {
                        item.currentIndex = UnityEngine.Random.Range(0, item.points.Length);
                        point = item.points[item.currentIndex];
                    }
                    else
                    {
                        point = item.points[item.currentIndex];
                        item.currentIndexPoint = item.currentIndex;
                        // With three points the order is 0, 1, 2, 0 and so on.
                        if (item.currentIndex < item.points.Length - 1)
                        {
                            item.currentIndex++;
                        }
                        else
                        {
                            item.currentIndex = 0;
                        }
                    }      

                    foreach(int rule in item.isStopInPoint)
                    {
                        if (rule == item.currentIndexPoint)
                        {
                            // Zero speed lets the fish turn in place. The turn's completion
                            // restores speed and tweens the position to the point over distance
                            // divided by speed.
                            speed = 0f;
                            // Distance covers x and y only, since the Vector3s convert to Vector2;
                            // a distance of 4 at speed 2 gives 2 s, then clamped to the min and
                            // max.
                            durationRot = Mathf.Clamp(Vector2.Distance(transform.position, point.position) / item.speed, minDurationRot, maxDurationRot);
                            transform.DOLookAt(point.position, durationRot).OnComplete(() =>
                            { 
                                speed = item.speed;
                                transform.DOMove(point.position, Vector3.Distance(point.position, transform.position) / item.speed).OnComplete(() =>
                                {
                                    // This check ends a chain whose route has since been replaced.
                                    if (currentMove == moveName)
                                    {
                                        GoTo(currentMove);
                                    }
                                });
                            });
                            return;
                        }
                    }
                    
                    
                    speed = item.speed;
                    durationRot = Mathf.Clamp(Vector2.Distance(transform.position, point.position) / item.speed, minDurationRot, maxDurationRot);
                    transform.DOLookAt(point.position, durationRot).OnComplete(() =>
                    {
                        if (currentMove == moveName)
                        {
                            GoTo(currentMove);
                        }
                    });
                    // Only y is tweened here; x and z come from the forward motion in Update while
                    // the fish turns.
                    transform.DOMoveY(point.position.y, durationRot);
                    break;
                }
            }
        }
    }
}
