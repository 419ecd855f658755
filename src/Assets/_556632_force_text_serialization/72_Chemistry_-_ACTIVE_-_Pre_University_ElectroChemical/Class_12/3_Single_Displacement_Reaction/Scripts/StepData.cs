/*
 * A serializable step record: its type, its index, and a flag that advances StepDataArray.
 */
using UnityEngine;
namespace SingleDisplacementReaction82
{
    [System.Serializable]
    public class StepData
    {
        public EventStepType eventStepType;
        public int stepIndex;
        public bool isEnd = false;
    }
}
