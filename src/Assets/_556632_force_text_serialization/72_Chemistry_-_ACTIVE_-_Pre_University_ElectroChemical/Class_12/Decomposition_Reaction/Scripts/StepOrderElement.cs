/*
 * Inspector data for one step: its type, completion flag, and the objects to activate, deactivate
 * or make interactive.
 */
using UnityEngine;
namespace DecompositionReaction
{
    [System.Serializable]
    public class StepOrderElement
    {
        public EventStepType eventStepType;
        public bool stepCompleted;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
    }
}
