/*
 * Completes the current SodiumReaction step when CompleteStep is called, provided the step matches
 * the inspector-set stepType.
 */
using UnityEngine;
using Template;

namespace SodiumReaction
{
    public class GoNextStep : MonoBehaviour
    {
        public EventStepType stepType;

        public void CompleteStep()
        {
            StepsOrderManager.instance.SetStepCompleted(stepType);
        }
    }
}
