/*
 * A serializable record that pairs a step type and index with an ended flag.
 */
using UnityEngine;
namespace EnergyAssociatedReaction83
{
    [System.Serializable]
    public class StepData
    {
        public EventStepType eventStepType;
        public int stepIndex;
        public bool isEnd = false;
    }
}
