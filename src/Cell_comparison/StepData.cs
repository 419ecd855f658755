/*
 * Stores a step index and, on GoNextStep, reports it to StepsOrderTemplate as completed.
 */
using Template;
using UnityEngine;

namespace Cell_comparison
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public int stepIndex;

        public void GoNextStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
        }
    }
}
