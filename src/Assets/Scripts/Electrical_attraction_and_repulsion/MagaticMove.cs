/*
 * Tilts a hanging object as a charged object comes near, but only while the instruction index is
 * 17. When a trigger named leftCollider or rightCollider enters, running tweens on rotateObject
 * are killed and speed takes its sign from the entering object's MagnaticStateData. While that
 * collider stays, the X angle grows each frame and is clamped. On exit, the object eases back to
 * identity over one second, and any rule whose colliderName matches completes its stepIndex
 * through StepsOrderTemplate.
 */
using DG.Tweening;
using MagnetProperties_JO_288;
using Template;
using UnityEngine;

namespace Electrical_attraction_and_repulsion
{
    [System.Serializable]
    public class RuleNext
    {
        /// <summary>
        /// Step completed when the collider named colliderName leaves the trigger.
        /// </summary>
        public int stepIndex;
        public string colliderName;
    }
    public class MagaticMove : MonoBehaviour
    {
        public Transform magnatic1;
        public Transform rotateObject;
        public string leftCollider;
        public string rightCollider;

        public RuleNext[] rules;

        public float increaseValue;
        public float speed;

        private void OnTriggerEnter(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 17)
            {
                rotateObject.DOKill();
                if (other.name.Equals(leftCollider) || other.name.Equals(rightCollider))
                {
                    if (other.GetComponent<MagnaticStateData>())
                    {
                        // Taking the absolute value first keeps repeated entries from compounding
                        // the sign; for example, speed −2 with a move value of 1 becomes 2.
                        speed = Mathf.Abs(speed);
                        speed *= other.GetComponent<MagnaticStateData>().GetMoveValue();
                    }
                }
            }
        }

        private void OnTriggerStay(Collider other)
        {
            if (other.name.Equals(leftCollider) || other.name.Equals(rightCollider))
            {
                if (ListInstructionsManager.instance.currentIndex == 17)
                {
                    rotateObject.localEulerAngles += new Vector3(increaseValue * speed * Time.deltaTime, 0, 0);


                    float xAngle = rotateObject.localEulerAngles.x;
                    // localEulerAngles reports 0 to 360, so angles above 180 are mapped to
                    // negatives before clamping to ±increaseValue·|speed|. For example, 350
                    // becomes −10, and with increaseValue 5 and speed 2 the allowed range is −10
                    // to 10.
                    xAngle = xAngle > 180 ? xAngle - 360 : xAngle;
                    float clampedXAngle = Mathf.Clamp(xAngle, -increaseValue * Mathf.Abs(speed), increaseValue * Mathf.Abs(speed));
                    rotateObject.localEulerAngles = new Vector3(clampedXAngle,
                                                                rotateObject.localEulerAngles.y,
                                                                rotateObject.localEulerAngles.z);
                }
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 17)
            {
                rotateObject.DOLocalRotateQuaternion(Quaternion.identity, 1f);
                foreach (RuleNext item in rules)
                {
                    if (other.name.Equals(item.colliderName))
                    {
                        StepsOrderTemplate.instance.SetStepCompleted(item.stepIndex);
                    }
                }
            }
        }
    }
}
