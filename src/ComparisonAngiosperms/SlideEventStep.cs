/*
 * GoNext ends a slide interaction: it turns off drag rotation on this object and reports the step
 * type and index from this object's StepData to the step-order manager.
 */
using Template;
using UnityEngine;

namespace ComparisonAngiosperms
{
    public class SlideEventStep : MonoBehaviour
    {
        StepData stepData;
        RotateWhenDrag rotate;
        void Start()
        {
            stepData = GetComponent<StepData>();
            rotate = GetComponent<RotateWhenDrag>();
        }
        public void GoNext()
        {
            rotate.enabled = false;
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
        }
    }
}
