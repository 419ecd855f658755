/*
 * Holds per-step settings: the step type, a completion flag, a wait time, and lists of objects to
 * activate, deactivate and make interactive.
 */
using Template;
using UnityEngine;
namespace SpecificHeatMeasurement85
{
    [System.Serializable]
    public class StepOrderElement
    {

        public EventStepType eventStepType;
        public bool stepCompleted;
        public float timeWait;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
    }
}
