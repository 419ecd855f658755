/*
 * Forwards a step index to the StepsOrderManager singleton, which marks that step completed.
 */
using UnityEngine;

namespace BacteriaInYogurt
{
    public class EventGoNextStep : MonoBehaviour
    {
        public void GoNext(int stepIndex)
        {
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }
    }
}
