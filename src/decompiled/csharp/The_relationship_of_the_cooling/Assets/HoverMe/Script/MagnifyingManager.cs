/*
 * Counts MagCounter calls. On exactly the third call it enables step switching, completes the
 * instruction and shows NotifyCanGoNext, and later calls do nothing more.
 */
using Template;
using UnityEngine;

namespace metal_properties;
public class MagnifyingManager : MonoBehaviour
{
    public int magCounter;

    public void MagCounter()
    {
        magCounter++;
        if (magCounter == 3)
        {
            EventsManager.instance.EnableSwitchStepsOrder();
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
        }
    }
}
