/*
 * Holds a step index on a GameObject for other components to read.
 */
using Template;
using UnityEngine;

namespace CharacteristicsOfBacteria
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public int stepIndex;
    }
}
