/*
 * Holds a step's type and index on a scene object, and GoNextStep reports only the index to the
 * template step-order singleton.
 */
using Template;
using UnityEngine;

namespace ComparisonAngiosperms
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public EventStepType eventStepType;
        public int stepIndex;

        public void GoNextStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
        }
    }
}
