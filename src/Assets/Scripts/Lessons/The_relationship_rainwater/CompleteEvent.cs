/*
 * Completes the current instruction and shows the shared "NotifyCanGoNext" robot message for 4
 * seconds.
 */
using UnityEngine;
using Template;

namespace The_relationship_rainwater
{
public class CompleteEvent : MonoBehaviour
{
    public void GoNextEvent()
    {
        ListInstructionsManager.instance.SetComplete();
        MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
    }
}
}
