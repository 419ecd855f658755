/*
 * Rotates the object about its local Z axis through a fixed cycle of angles, one step per mouse
 * press. switchLens is invoked after each rotation finishes. currentIndex tracks which angle the
 * next press goes to and can be set from outside.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

namespace Rotate
{
    public class DragToRotateSlop : MonoBehaviour
    {
        bool isRotat;
        [Range(100f, 400f)]
        public float rotationSpeed;
        const string mouseX = "Mouse X";
        public UnityEvent switchLens;
        public float[] rotationValues;
        public int currentIndex;
        public bool activeDrag = true;

        void Start()
        {
            // Replaces any inspector values, so the cycle always uses these four angles.
            rotationValues = new float[] { 55f, 180f, 240f, 320f };
        }

        /// <summary>
        /// On Mouse Drag
        /// </summary>
        private void OnMouseDrag()
        {
            if (!activeDrag)
                return;

            // Only rightward mouse movement sets the flag.
            if (Input.GetAxis(mouseX) > 0)
            {
                isRotat = true;
            }
        }

        /// <summary>
        /// On Mouse Down
        /// </summary>
        private void OnMouseDown()
        {
            // activeDrag does not gate this press rotation.
            transform.DOLocalRotate(new Vector3(0, 0, rotationValues[currentIndex]), 0.5f).OnComplete(CompleteEvent);
            // Rotation Movement
            transform.Rotate(0, 0, Input.GetAxis(mouseX) * rotationSpeed * Time.deltaTime, Space.Self);
        }
        void CompleteEvent()
        {
            switchLens.Invoke();

            currentIndex += 1;
            // Wraps around: from index 3 the next index is 4 % 4 = 0, back to 55 degrees.
            currentIndex %= rotationValues.Length;
        }

        /// <summary>
        /// Returns the entry nearest the target, keeping the first one on ties; values 55 and 180
        /// with target 100 give 55. With no values it returns 999.
        /// </summary>
        float CloestValue(int[] values, float target)
        {
            float closest = 999;
            float diff = 999;

            foreach (int val in values)
            {
                float newDiff = Mathf.Abs(val - target);

                if (diff > newDiff)
                {
                    diff = newDiff;
                    closest = val;
                }
            }

            return closest;
        }

        /// <summary>
        /// Rotates to the angle without invoking switchLens or changing currentIndex; use it with
        /// SetLensIndex to keep the two in step.
        /// </summary>
        public void SetInit(int index)
        {
            transform.DOLocalRotate(new Vector3(0, 0, rotationValues[index]), 0.5f);
        }

        public void SetLensIndex(int index)
        {
            currentIndex = index;
        }
    }
}
