/*
 * Marks the current instruction complete and shows the NotifyCanGoNext message through
 * MessageRobot.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;


namespace VitaminCTesting1 {

    public class NextStep : MonoBehaviour {
 
        public void Next() {

            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");

        }

    }
}
