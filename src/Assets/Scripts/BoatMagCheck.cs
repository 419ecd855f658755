/*
 * Completes steps when named colliders enter this trigger, checking each name against the
 * instruction index. On index 8, name also copies auat into the rotation values of mag's
 * RotateWhenDrag. On index 10, name2 completes the step.
 */
using Template;
using UnityEngine;

namespace the_effect_of_force_on_bodies
{
    public class BoatMagCheck : MonoBehaviour
    {
        public string name;
        public string name2;
        public GameObject mag;
        
        public Quaternion auat;

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(name) && ListInstructionsManager.instance.currentIndex == 8)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                mag.GetComponent<RotateWhenDrag>().rotationValues = auat;
            }

            if (other.name.Equals(name2)  && ListInstructionsManager.instance.currentIndex == 10)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
    }
}
