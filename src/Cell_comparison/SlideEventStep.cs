/*
 * On GoNext, stops drag rotation on this object and reports its StepData stepIndex to
 * StepsOrderTemplate as completed.
 */
using Template;
using UnityEngine;

namespace Cell_comparison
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
            StepsOrderTemplate.instance.SetStepCompleted(stepData.stepIndex);
        }
    }
}
