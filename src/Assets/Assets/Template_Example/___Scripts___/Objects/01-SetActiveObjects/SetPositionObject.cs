/*
 * Tweens this object with DOTween to one of several stored destinations and fires shared and
 * per-entry UnityEvents at the start and on completion. Each PostiotionElment gives either a fixed
 * vector or a target transform, a space (world or local) and a duration. currentIndex selects the
 * entry, and PositionTo sets it before moving. blockMove rejects new moves but leaves a move
 * already running alone.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using System;

namespace Template
{
    /// <summary>
    /// One destination. When useVector is true, targrtPoint is used; otherwise targetPostion's
    /// position (World) or localPosition (Self) is read when the move starts.
    /// </summary>
    [Serializable]
    public class PostiotionElment
    {
        public Vector3 targrtPoint;
        public Transform targetPostion;
        public bool useVector;
        public Space space;
        public UnityEvent onStartGoPosition;
        public UnityEvent onEndGoPosition;
        /// <summary>
        /// Whatever the tooltip says, this value is passed as the tween duration in seconds to
        /// DOMove or DOLocalMove.
        /// </summary>
        [Tooltip("Delay Time Repostion ")]
        public float timeDuration = 5f;
    }

    public class SetPositionObject : MonoBehaviour
    {
        public PostiotionElment[] postiotionElment;
        public int currentIndex;
        public UnityEvent onStartGoPosition;
        public UnityEvent onEndGoPosition;

        public bool blockMove;

        public int CurrentIndex { get => currentIndex; set => currentIndex = value; }
        public bool BlockMove { get => blockMove; set => blockMove = value; }

        public void GoToPsition()
        {
            if (blockMove)
            {
                return;
            }
            onStartGoPosition.Invoke();
            postiotionElment[currentIndex].onStartGoPosition.Invoke();
            // Kills any running tween on this transform first, so a new call replaces the previous
            // move; the killed tween is not completed, so its OnComplete end events never fire.
            this.transform.DOKill();
            switch (postiotionElment[currentIndex].space)
            {
                case Space.World:
                    if (postiotionElment[currentIndex].useVector)
                        this.transform.DOMove(postiotionElment[currentIndex].targrtPoint, postiotionElment[currentIndex].timeDuration).OnComplete(() => { EndPositionEvent(); });
                    else
                        this.transform.DOMove(postiotionElment[currentIndex].targetPostion.position, postiotionElment[currentIndex].timeDuration).OnComplete(() => { EndPositionEvent(); });
                    break;
                case Space.Self:
                    if (postiotionElment[currentIndex].useVector)
                        this.transform.DOLocalMove(postiotionElment[currentIndex].targrtPoint, postiotionElment[currentIndex].timeDuration).OnComplete(() => { EndPositionEvent(); });
                    else
                        this.transform.DOLocalMove(postiotionElment[currentIndex].targetPostion.localPosition, postiotionElment[currentIndex].timeDuration).OnComplete(() => { EndPositionEvent(); ; });
                    break;
            }
        }

        public void PositionTo(int index)
        {
            currentIndex = index;
            GoToPsition();
        }

        public void EndPositionEvent()
        {
            onEndGoPosition.Invoke();
            postiotionElment[currentIndex].onEndGoPosition.Invoke();
        }

        [ContextMenu("Test Set postion")]
        public void TestSetpostion()
        {
            GoToPsition();
        }
    }
}
