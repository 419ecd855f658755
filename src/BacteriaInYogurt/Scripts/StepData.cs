/*
 * A component that stores a single integer step index.
 */
using UnityEngine;

namespace BacteriaInYogurt
{
    [System.Serializable]
    public class StepData : MonoBehaviour 
    {
        public int stepIndex;
    }
}
