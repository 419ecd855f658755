/*
 * A draggable photogate that slides along a clamped x range, shows its position as a 0–100 value,
 * and reports that value as the distance when the test ball passes through it. On mouse-down it
 * records the gate's screen depth. During the drag, mouse points are converted to world space at
 * that depth, then x is clamped and the value and position are updated. Releasing at value 20
 * completes a step, and SetTable records the reading at the current value.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Acceleration
{
    public class Gate : MonoBehaviour
    {
        public int stepIndex;
        public string nameToCompare;
        public Text heightText;
        public float movmentsScaler = 0.3f;

        public float angle;

        public float startValue;
        public float yValue;

        public float maxStart;
        public float min;
        public float max;
        public bool isDraging;
        public bool blockDrag;

        int value;
        /// <summary>
        /// Screen-space depth of the gate, captured on mouse-down so drag points stay on the gate's
        /// plane.
        /// </summary>
        float mZCoord;
        float y;

        private void Start()
        {
            startValue = transform.position.y;

            yValue = startValue;
        }
        private void OnMouseUp()
        {
            isDraging = false;

            if (value == 20)
            {
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }
        }

        private void OnMouseDown()
        {

            mZCoord = ExperimentManager.instance.mainCam.WorldToScreenPoint(
                gameObject.transform.position).z;
            isDraging = true;
        }

        private void OnMouseDrag()
        {
            if (blockDrag) return;

            float x = GetMouseAsWorldPoint().x;
            x = Mathf.Clamp(x, min, max);
            // y is the 0–1 fraction of x across [min, max]. It lifts the gate by up to 0.09·angle,
            // with a fixed 0.09 offset downward.
            y = (x - min) / (max - min);

            // InverseLerp runs from maxStart to min and is clamped. So value is 0 at maxStart, 100
            // at min and 50 halfway, and the result is truncated to an int.
            value = (int)(Mathf.InverseLerp(maxStart, min, x) * 100);
            heightText.text = value.ToString();
            transform.position = new Vector3(x, yValue + y * 0.09f * angle - 0.09f, transform.position.z);
        }

        protected Vector3 GetMouseAsWorldPoint()
        {
            // Pixel coordinates of mouse (x,y)
            Vector3 mousePoint = Input.mousePosition;
            // z coordinate of game object on screen
            mousePoint.z = mZCoord;

            // Convert p coord to world coord
            return ExperimentManager.instance.mainCam.ScreenToWorldPoint(mousePoint);
        }

        /// <summary>
        /// Only an object with the matching name whose TestBall has started accelerating starts the
        /// timer.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(nameToCompare))
            {
                if (other.GetComponent<TestBall>() &&
                    other.GetComponent<TestBall>().startAcclerationMoition)
                {
                    ExperimentManager.instance.SetTimerValue(value, true);
                }
            }
        }

        public void SetTable()
        {
            ExperimentManager.instance.SetTimerValue(value, false);
        }


    }
}
