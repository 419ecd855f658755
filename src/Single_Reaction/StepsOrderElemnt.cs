/*
 * Serializable data for one step: its event type, completion flag and objects to show, hide or
 * make clickable.
 */
using UnityEngine;

namespace Single_Reaction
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
