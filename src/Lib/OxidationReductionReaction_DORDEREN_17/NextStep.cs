/*
 * Either completes a fixed step number in this scene's steps manager, or marks the current
 * instruction complete and tells the user they may continue.
 */
using Template;
using UnityEngine;

namespace OxidationReductionReaction_DORDEREN_17
{
    public class NextStep : MonoBehaviour
    {
        /// <summary>
        /// Step number passed to the steps manager; defaults to 3.
        /// </summary>
        public int currentStep = 3;

        public void GoNextStep()
        {
            StepsOrderManager.instance.SetStepCompleted(currentStep);
        }

        public void NextByUser()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext",false,4f) ;

        }
    }
}
