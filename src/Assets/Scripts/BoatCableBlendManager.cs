/*
 * Completes the current step of the step-order template when a collider whose name equals hit
 * enters this object's trigger.
 */
using Template;
using UnityEngine;

namespace the_effect_of_force_on_bodies
{
    public class BoatCableBlendManager : MonoBehaviour
    {
        public string hit;

        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(hit))
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
    }
}
