/*
 * Wraps calls to the shared robot message display. It can show a plain small message, or a
 * shared-database message that appears only at instruction 9. It can also run a completion check
 * over the checker array: while any checker is not on its cube it shows the given key, and
 * otherwise it shows the NotifyCanGoNext message.
 */
using UnityEngine;

namespace ArchimedesPrinciple
{
    public class RobotsMessage : MonoBehaviour
    {
        public Checker[] checker;
        public void ShowMeassge(string key)
        {
            Template.MessageRobot.instance.ShowTextMessageWithSizeEXPType(key, false, 4, Template.MessageSize.Samll, Template.ExpiremntType.Non);
        }
        public void ShowShareMeassge(string key)
        {
            if (Template.ListInstructionsManager.instance.currentIndex == 9)
            {
                Template.MessageRobot.instance.ShowTextMessageWithShareDB(key, false, 4);
            }
        }
        public void ShowDoneMessage(string key2)
        {
            string canGoNextKey = "NotifyCanGoNext";
            // Stops at the first checker whose CheckOnCube is false. The go-next message is sent
            // only on reaching the last index, so an empty array shows nothing.
            for (int i = 0; i < checker.Length; i++)
            {
                if (!checker[i].CheckOnCube)
                {
                    print("hhhhhhhhhhhhhhhhhhhh");
                    Template.MessageRobot.instance.ShowTextMessageWithSize(key2, false, 4, Template.MessageSize.Samll);
                    return;
                }
                else if (i == checker.Length - 1)
                {
                    Template.MessageRobot.instance.ShowTextMessageWithShareDB(canGoNextKey, false, 4);
                    print("kkkkkkkkkkkkkkkkkkk");
                }
            }
        }
    }
}
