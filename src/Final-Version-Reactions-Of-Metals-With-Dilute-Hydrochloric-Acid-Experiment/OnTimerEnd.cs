/*
 * Advances the current step through StepOrderManager and logs a message.
 */
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class OnTimerEnd : MonoBehaviour
    {
        public void StepCompleted()
        {
            StepOrderManager.instance.SetStepCompleted();
            Debug.Log("Yes");
        }
    }
}
