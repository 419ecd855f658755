/*
 * Forwards a step index to the StepsOrderManager singleton, which marks that step completed.
 */
using UnityEngine;

namespace CharacteristicsOfBacteria
{
    public class GoNextEvent : MonoBehaviour
    {
        public void GoNext(int stepIndex)
        {
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }
    }
}
