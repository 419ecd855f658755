/*
 * Completes this object's step when the object named by FixObject.otherName enters the trigger
 * while FixObject reports isFixed. Both FixObject and StepData must be on this object.
 */
using UnityEngine;
using Template;

namespace Salt
{
    public class EventMoveBeaker : MonoBehaviour
    {
        FixObject fixObject;
        StepData stepData;
        void Awake()
        {
            fixObject = GetComponent<FixObject>();
            stepData = GetComponent<StepData>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if(other.gameObject.name == fixObject.otherName && fixObject.isFixed)
            {
                
                StepsOrderManager.instance.SetStepCompleted(stepData.stepIndex);
            }
        }
    }
}
