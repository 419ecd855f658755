/*
 * Marks the current instruction complete and has the robot show the shared "NotifyCanGoNext"
 * message with false and 4, whenever GoNext is called.
 */
using UnityEngine;
using TMPro;
using Template;

namespace ProveOxygenGas
{
    public class AddWoodStick : MonoBehaviour
    {
        /// <summary>
        /// Show message of next step
        /// </summary>
        public void GoNext()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
        }

    }
}
