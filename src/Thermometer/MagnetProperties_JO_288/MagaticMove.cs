/*
 * Tilts rotateObject while it overlaps a trigger, using a speed whose sign comes from the left or
 * right collider's MagnaticStateData. A rule is marked done when the object leaves the rule's
 * named collider. Releasing the mouse then completes the current instruction for any done rule of
 * the current step.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace MagnetProperties_JO_288
{
    [System.Serializable]
    public class RuleNext
    {
        public int stepIndex;
        public string colliderName;
        public bool isDone;
    }
    public class MagaticMove : MonoBehaviour
    {
        public Transform magnatic1;
        public Transform rotateObject;
        public string leftCollider;
        public string rightCollider;

        public string messageNotify;
        public RuleNext[] rules;
        public float increaseValue;
        public float speed;


        void OnTriggerEnter(Collider other)
        {
            // Kills any return tween started in OnTriggerExit so it does not fight the new tilt.
            DOTween.Kill(rotateObject);
            if (other.name.Equals(leftCollider) || other.name.Equals(rightCollider))
            {
                if (other.GetComponent<MagnaticStateData>())
                {

                    // Taking the absolute value first lets the step's move value set the
                    // direction: speed -3 with a move value of -1 gives 3 × -1 = -3.
                    speed = Mathf.Abs(speed);
                    speed *= other.GetComponent<MagnaticStateData>().GetMoveValue();
                }
            }
        }
        void OnTriggerStay(Collider other)
        {
            rotateObject.localEulerAngles += new Vector3(increaseValue * speed * Time.deltaTime, 0, 0);
            float x = rotateObject.localEulerAngles.x;
            // Euler x comes back in the range 0 to 360, so values above 180 are mapped to negative
            // ones and the clamp can work on both sides; for example, 350 becomes -10. With
            // increaseValue 10 and speed 3 the tilt stays within ±30.
            x = x > 180 ? x - 360 : x;
            float x1 = Mathf.Clamp(x, -increaseValue * Mathf.Abs(speed),
                increaseValue * Mathf.Abs(speed));
            rotateObject.localEulerAngles = new Vector3(x1, rotateObject.localEulerAngles.y,
                rotateObject.localEulerAngles.z);

        }

        void OnMouseUp()
        {
            foreach (var item in rules)
            {
                // Every matching rule calls SetComplete and shows the message, so two done rules
                // for one step do both twice.
                if (ListInstructionsManager.instance.currentIndex == item.stepIndex && item.isDone)
                {
                    ListInstructionsManager.instance.SetComplete();
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageNotify, false, 5, MessageSize.Samll, ExpiremntType.Instruction);
                }
            }
        }

        void OnTriggerExit(Collider other)
        {

            // Each exit starts a one-second tween back to identity. An exit from a rule's collider
            // also starts a two-second tween to zero and marks that rule done for OnMouseUp.
            rotateObject.DOLocalRotateQuaternion(Quaternion.identity, 1);
            foreach (var item in rules)
            {
                if (other.name.Equals(item.colliderName))
                {
                    item.isDone = true;
                    rotateObject.DOLocalRotate(Vector3.zero, 2);


                }
            }


        }
    }
}
