/*
 * Tweens this object's local scale with DOTween to a stored or given value and fires shared and
 * per-entry onStart and onEnd events around it; currentIndex picks the ScaleElment.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    [Serializable]
    public class ScaleElment
    {
        public Vector3 scaleValue;
        public UnityEvent onStart;
        public UnityEvent onEnd;

        [Tooltip("Delay Time Repostion ")]
        public float timeDuration = 5f;
    }

    public class SetSizeObject : MonoBehaviour
    {
        public ScaleElment[] scaleElments;
        public int currentIndex;

        public UnityEvent onStart;
        public UnityEvent onEnd;

        private void EndEvents()
        {
            onEnd.Invoke();
            scaleElments[currentIndex].onEnd.Invoke();
        }

        private void StartEvent()
        {
            onStart.Invoke();
            scaleElments[currentIndex].onStart.Invoke();
        }

        public void SetScale()
        {
            StartEvent();
            transform.DOScale(scaleElments[currentIndex].scaleValue, scaleElments[currentIndex].timeDuration).OnComplete(() => EndEvents());
        }

        /// <summary>
        /// Uses the given scale and duration, but StartEvent and EndEvents still fire the events of
        /// the entry at currentIndex, so that index must be valid.
        /// </summary>
        public void SetScale(Vector3 scaleValue, float timeDuration)
        {
            StartEvent();
            transform.DOScale(scaleValue, timeDuration).OnComplete(() => EndEvents());
        }

        /// <summary>
        /// Selects the entry and scales to it; an index outside scaleElments throws in StartEvent
        /// after the shared onStart has fired.
        /// </summary>
        public void SetRotation(int index)
        {
            currentIndex = index;
            SetScale();
        }

        [ContextMenu("Test")]
        public void SetSizeTest()
        {
            SetScale();
        }
    }
}
