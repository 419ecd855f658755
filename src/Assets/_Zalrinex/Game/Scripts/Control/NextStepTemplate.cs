/*
 * Scene hooks that let events tied to a fixed step, currentStep, complete or advance the
 * instruction sequence through ListInstructionsManager and EventsManager.
 */
using UnityEngine;


namespace Template
{
    public class NextStepTemplate : MonoBehaviour
    {
        public int currentStep;
        public void GoNextStep()
        {
            // Triggers only while the manager is on this hook's step, so hooks belonging to other
            // steps are ignored.
            if (EventsManager.instance && currentStep == ListInstructionsManager.instance.currentIndex)
            {
                EventsManager.instance.EventNextStepOrder3(currentStep);
            }
        }
        public void GoNext()
        {
            // Completing the step raises maxIndex, so the user may move on; the robot then says so
            // for 4 seconds.
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();

            }
        }
        public void GoNextwithdisableorder()
        {
            if (EventsManager.instance && currentStep == ListInstructionsManager.instance.currentIndex)
            {
                EventsManager.instance.EventNextStepOrder3(currentStep);
            }
            EventsManager.instance.DisableSwitchStepsOrder();

        }
        public void GonextWithinformation()
        {
            ListInstructionsManager.instance.SetComplete();
            // Unlike GoNextStep, this fires without checking which step is current.
            EventsManager.instance.EventNextStepOrder3(currentStep);

        }
    }
}
