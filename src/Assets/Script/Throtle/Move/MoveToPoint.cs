/*
 * Tweens the object to one of several configured points and fires that point's endMove event on
 * arrival. MoveIncrement goes to the point at currentIndex and then advances the index, so
 * repeated calls visit the points in order.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{

    [Serializable]
    public class MovmentElement
    {
        public UnityEvent endMove;
        public Transform movePoint;
        public float timeMove = 2f;
    }

    public class MoveToPoint : MonoBehaviour
    {
        public MovmentElement[] movmentElements;
        public int currentIndex;

        public void MoveIncrement()
        {
            MoveTo(currentIndex);
            currentIndex++;
        
        }

        public void MoveTo(int index)
        {
            if (DOTween.IsTweening(this)) return;

            transform.DOMove(movmentElements[index].movePoint.position
                , movmentElements[index].timeMove)
                .OnComplete(() =>
                {
                    // The lambda captures index, so the event fired belongs to the point that was
                    // reached, even if currentIndex has changed since.
                    movmentElements[index].endMove.Invoke();
                });
        }

        [ContextMenu("Test")]
        public void TestMove()
        {
            MoveTo(currentIndex);
        }
    }
}
