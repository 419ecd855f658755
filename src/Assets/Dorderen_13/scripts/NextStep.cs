/*
 * Forwards a step index from a UnityEvent-style call to StepsOrderManager, which marks that step
 * completed at once; waitTime is not read here.
 */
using UnityEngine;
using Template;
namespace FreezingPointDrop_DORDEREN_13
{
    public class NextStep : MonoBehaviour
    {
        public float waitTime;
        public void Next(int stepIndex)
        {
            CompleteStep(stepIndex);
        }
        void CompleteStep(int stepIndex)
        {
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }
    }
}
