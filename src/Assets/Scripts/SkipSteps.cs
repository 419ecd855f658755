/*
 * When a collider whose name contains the configured text enters this trigger, asks
 * StepsOrderManager to complete eventStep, which succeeds only if it is the current step.
 */
using UnityEngine;

namespace Refraction
{
    public class SkipSteps : MonoBehaviour
    {
        [SerializeField] EventStepType eventStep;
        [SerializeField] string name;

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Contains(name))
            {
                StepsOrderManager.instance.SetStepCompleted(eventStep);
            }
        }
    }
}
