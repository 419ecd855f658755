/*
 * Completes the current instruction and shows the shared NotifyCanGoNext message.
 */
using UnityEngine;
using Template;

namespace Bread_and_mushroom
{
    public class GoNext : MonoBehaviour
    {

        public void NextEvent()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
        }
    }

}
