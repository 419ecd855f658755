/*
 * Holds the step index that PlatinEvent reads in Awake and reports as completed.
 */
using Template;
using UnityEngine;

namespace VariationMetals
{
    [System.Serializable]
    public class StepData : MonoBehaviour 
    {
        public int stepIndex;
    }
}
