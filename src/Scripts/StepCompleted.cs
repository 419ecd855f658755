/*
 * Passes a step index to the StepsOrderManager singleton to mark that step completed.
 */
using UnityEngine;

namespace CharacteristicsOfProtists
{
    public class StepCompleted : MonoBehaviour
    {
        public void GoNext(int stepIndex)
        {
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }
    }
}
