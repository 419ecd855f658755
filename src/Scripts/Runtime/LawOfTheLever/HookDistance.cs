/*
 * Trigger on one side of the lever. When a collider carrying WeightManager enters, the weight is
 * told which side it is on and that it is on the stand, BlockFixWeight(false) and
 * EnableCounter(true) are called, and its EditColliderWhenDrag is deactivated. This hook's
 * distance then goes to LeverManager as leftAmount or rightAmount before RotateAngle runs for that
 * side.
 */
using Template;
using UnityEngine;

namespace LawOfTheLever
{
    public class HookDistance : MonoBehaviour
    {
        public double distance;
        public bool left;
        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<WeightManager>())
            {
                other.GetComponent<WeightManager>().isLeft = left;
                other.GetComponent<WeightManager>().inStand = true;
                other.GetComponent<WeightManager>().BlockFixWeight(false);
                other.GetComponent<WeightManager>().EnableCounter(true);
                // Expects an EditColliderWhenDrag on the same object as the WeightManager.
                other.GetComponent<EditColliderWhenDrag>().active = false;
                if (left)
                {
                    LeverManager.instance.leftAmount = distance;
                    LeverManager.instance.RotateAngle(true, true);
                }
                else
                {
                    LeverManager.instance.rightAmount = distance;
                    LeverManager.instance.RotateAngle(false, true);
                }

            }
        }
    }
}
