/*
 * Registers itself as the static instance and hooks up the timer button. A press swaps the onion
 * for the finished beaker, hides the button and calls GoNext, which completes the current
 * instruction and shows the robot's NotifyCanGoNext message.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace investigating_the_chromosomes
{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance;
        public GameObject beakerAfter;

        public GameObject onionbefore;

        public Button timerButton;
        // Start is called before the first frame update
        void Start()
        {
            timerButton.onClick.AddListener(OnClickTimer);

            instance = this;
        }

        public void OnClickTimer()
        {
            beakerAfter.SetActive(true);

            onionbefore.SetActive(false);

            timerButton.interactable= false;

            timerButton.gameObject.SetActive(false);

            GoNext();
        }

        public void GoNext()
        {
            ListInstructionsManager.instance.SetComplete();

            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
        }
    }
}
