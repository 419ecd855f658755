/*
 * Reports this GameObject's StepData step as completed to the steps manager, once per component
 * instance.
 */
using UnityEngine;

namespace StomataLeaf {
public class EventGoNext : MonoBehaviour
{
    StepData stepData;
    bool goNext;
    void Awake()
    {
        stepData = GetComponent<StepData>();
    }

    public void GoNext()
    {
        if (!goNext)
        {
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType,
                stepData.stepIndex);
            // Any later call is ignored.
            goNext = true;
        }
    }
}

}
