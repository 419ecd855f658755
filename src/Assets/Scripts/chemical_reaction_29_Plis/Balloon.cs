/*
 * Swaps the loose balloon for the fitted one and fills the fitted balloon's blend to 100. It then
 * marks the instruction complete and shows the robot's "NotifyCanGoNext" message for 2 seconds.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace chemical_reaction_29_Plis
{
    public class Balloon : MonoBehaviour
    {
        public GameObject balloonReplace;
        public FillingSolotion fillBlendValueballoon;

        public void OnFixBalloon()
        {
            gameObject.SetActive(false);
            balloonReplace.SetActive(true);
            fillBlendValueballoon.Increase(100f);
            GoNext();
        }


        public void GoNext()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 2f);

        }
    }
}
