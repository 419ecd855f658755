/*
 * Serializable record of an event type and step index, with an end flag.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SolubilityConcept
{
    [System.Serializable]
    public class StepData
    {
        public EventStepType eventStepType;
        public int stepIndex;
        public bool isEnd;
    }
}
