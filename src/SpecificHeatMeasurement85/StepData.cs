/*
 * Describes one step that a scene object reports; isEnd marks it done so StepDataArray moves past
 * it.
 */
using Template;
using UnityEngine;
namespace SpecificHeatMeasurement85
{
    [System.Serializable]
    public class StepData
    {
        public EventStepType eventStepType;
        public int stepIndex;
        public bool isEnd;
    }
}
