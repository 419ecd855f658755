/*
 * Rotates this object with DOTween to stored or given quaternions and raises shared and per-entry
 * start and end UnityEvents. currentIndex picks the RotationElement for the parameterless
 * SetRotation and for both event helpers, and SetRotation(int) sets it first. The SetRotationArray
 * context menu records the current rotation into the selected entry.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    [Serializable]
    public class RotationElement
    {
        public Space space;
        public Quaternion rotationValues;
        public UnityEvent onStartRotation;
        public UnityEvent onEndRotation;
        public float timeDuration = 1f;
    }

    public class SetRotateObject : MonoBehaviour
    {
        public RotationElement[] rotationElement;
        public int currentIndex;

        public UnityEvent onStartRotation;
        public UnityEvent onEndRotation;

        private void EndEvents()
        {
            onEndRotation.Invoke();
            rotationElement[currentIndex].onEndRotation.Invoke();
        }

        private void StartEvent()
        {
            onStartRotation.Invoke();
            rotationElement[currentIndex].onStartRotation.Invoke();
        }

        public void SetRotation()
        {
            StartEvent();
            // World tweens the world rotation; Self tweens localRotation, so rotationValues is
            // read relative to the parent.
            switch (rotationElement[currentIndex].space)
            {
                case Space.World:
                    transform.DORotateQuaternion(rotationElement[currentIndex].rotationValues, rotationElement[currentIndex].timeDuration).OnComplete(() => EndEvents());
                    break;
                case Space.Self:
                    transform.DOLocalRotateQuaternion(rotationElement[currentIndex].rotationValues, rotationElement[currentIndex].timeDuration).OnComplete(() => EndEvents());
                    break;
            }
        }

        /// <summary>
        /// Overload with explicit values. StartEvent still fires the start event of the entry at
        /// currentIndex, but on completion only the shared onEndRotation runs, not EndEvents.
        /// </summary>
        public void SetRotation(Quaternion rotationValues, float timeDuration, Space space)
        {
            StartEvent();
            switch (space)
            {
                case Space.World:
                    transform.DORotateQuaternion(rotationValues, timeDuration).OnComplete(() => onEndRotation.Invoke());
                    break;
                case Space.Self:
                    transform.DOLocalRotateQuaternion(rotationValues, timeDuration).OnComplete(() => onEndRotation.Invoke());
                    break;
            }
        }

        public void SetRotation(int index)
        {
            currentIndex = index;
            SetRotation();
        }

        [ContextMenu("Test Roatation")]
        public void SetRotationTest()
        {
            SetRotation();
        }

        [ContextMenu("Set Roatation")]
        public void SetRotationArray()
        {
            // Copies the world rotation whatever the entry's space is set to.
            rotationElement[currentIndex].rotationValues = transform.rotation;
        }
    }
}
