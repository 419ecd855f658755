/*
 * Inspector-only pair of an event type and a step index, with no behaviour.
 */
using UnityEngine;
using Template;

namespace LeafDicotyledon
{
    [System.Serializable]
public class StepData : MonoBehaviour
    {
        public EventStepType eventStepType;
        public int stepIndex;
    }
}
