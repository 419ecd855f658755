/*
 * Forwards a step index to StepsOrderTemplate as completed for components calling GoNext.
 */
using Template;
using UnityEngine;
namespace AnimalClassification
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public void GoNext(int stepIndex)
        {
            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
        }
    }

}
