/*
 * Holds the step type and index other scripts report; GoNext completes a step only when the given
 * index equals the current instruction index.
 */
using UnityEngine;

namespace StomataLeaf {
    [System.Serializable]
    public class StepData : MonoBehaviour {
        public EventStepType eventStepType;
        public int stepIndex;

        public void GoNext(int stepIndex)
        {
            if (Template.ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepsOrderManager.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
