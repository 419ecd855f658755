/*
 * Same flow as TablePanel.NextByUser but without resetting any tubes. It optionally enables
 * step-order switching, marks the current instruction complete and shows "NotifyCanGoNext" for 8
 * seconds.
 */
using UnityEngine;
using Template;

namespace EnzymeReaction_DORDEREN_21
{
    public class TablePanelManager : MonoBehaviour
    {
        public TimerEnd timerEnd;

        public void NextByUser()
        {
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();

            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 8f);
        }

    }
}
