/*
 * A component that stores a single integer step index.
 */
using UnityEngine;

namespace CharacteristicsOfProtists
{
    [System.Serializable]
    public class StepData : MonoBehaviour 
    {
        public int stepIndex;
    }
}
