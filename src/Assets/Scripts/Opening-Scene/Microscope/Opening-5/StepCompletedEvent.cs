/*
 * GoNext stops drag rotation on this object and marks the current step complete in
 * StepsOrderManager.
 */
using UnityEngine;

namespace Symbiosis
{
    public class StepCompletedEvent : MonoBehaviour
    {
        StepData stepData; Template.RotateWhenDrag rotate;
        void Start()
        {
            stepData = GetComponent<StepData>();
            rotate = GetComponent<Template.RotateWhenDrag>();
        }
        public void GoNext()
        {
            rotate.enabled = false;
            StepsOrderManager.instance.SetStepCompleted();
        }
    }
}
