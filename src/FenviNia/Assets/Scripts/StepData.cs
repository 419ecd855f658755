/*
 * Holds one object's step type, its step index and the finished flag that the rule scripts set and
 * clear.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public EventStepType eventStepType;
        public int stepIndex;
        public bool finshedPart;
    }
}
