/*
 * Passes its inspector-set stepIndex to StepsOrderTemplate.instance.SetStepCompleted when
 * GoNextStep is called.
 */
using UnityEngine;
using Template;
namespace TheEarthworm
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
