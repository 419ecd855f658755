/*
 * Ties one instruction index to completion calls that act only while that index is current. GoNext
 * advances the step order once, and MakeStepComplate marks the instruction complete and re-enables
 * step switching.
 */
using Template;
using UnityEngine;

namespace ArchimedesPrinciple
{
    [System.Serializable]
    public class StepData : MonoBehaviour
    {
        public EventStepType eventStepType;
        public int stepIndex;
        /// <summary>
        /// Latch for GoNext: once it has fired, later calls do nothing, even if the index comes
        /// back to stepIndex.
        /// </summary>
        public bool goOneTime;
        public Cube[] cubes;

        public bool GoOneTime { get => goOneTime; set => goOneTime = value; }

        public void GoNext()
        {
            if (!goOneTime && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
                GoOneTime = true;
            }
        }

        public void MakeStepComplate()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                ListInstructionsManager.instance.SetComplete();
                if(EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder1();
            }
        }
    }
}
