using UnityEngine;
using Template;

namespace LeafDicotyledon
{
    [System.Serializable]
public class StepDate : MonoBehaviour
    {
        public EventStepType eventStepType;
        public int stepIndex;
    }
}
