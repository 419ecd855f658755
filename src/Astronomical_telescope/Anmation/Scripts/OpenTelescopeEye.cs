/*
 * Opens the telescope view, and shows its adjustment buttons only while the instruction list is at
 * index 10. Closing the eyepiece completes instruction 9 whenever it is closed at that step. At
 * index 10 it completes only once SwticherEvent has set blurAlpha fully transparent.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Astronomical_telescope
{
    public class OpenTelescopeEye : MonoBehaviour
    {
        public GameObject telescopeVeiw;
        public GameObject telescopeButtons;
        public Image blurAlpha;


        public void OnEyeClicked()
        {
            telescopeVeiw.SetActive(true);
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                telescopeButtons.SetActive(true);
            }

        }
        public void OnEyeClosed()
        {
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
                ListInstructionsManager.instance.SetComplete();

            }
            // Exact alpha 0 is reached when SwticherEvent selects a value entry of 0. If
            // SetComplete moves currentIndex from 9 to 10, this check also runs in the same call.
            if (ListInstructionsManager.instance.currentIndex == 10 && blurAlpha.color.a == 0)
            {
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
                ListInstructionsManager.instance.SetComplete();
            }
        }
    }
}
