/*
 * Completes an instruction step only when the given index matches the current one, then shows the
 * robot message for robotKey and lets the events manager, if present, enable step-order switching.
 */
using Template;
using UnityEngine;
using UnityEngine.Serialization;

namespace Electrical_attraction_and_repulsion
{
    public class CompleteStep: MonoBehaviour
    {
        public string robotKey;
        public void GoNext(int stepIndex)
        {
            // Calls for any other step do nothing.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithSizeEXPType(robotKey, false, 4, MessageSize.Mid, ExpiremntType.Instruction);

                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
        }

    }
}
