/*
 * Drives a yes/no experiment question and a pausable countdown. PlayGoNext starts an 8-second
 * WaitSeconds countdown once. When the countdown ends during instruction 3 or 6 and the
 * instructions are not yet complete, the robot says the learner can go on and the instructions are
 * marked complete. The global pause and resume events stop all coroutines and restart the
 * countdown from the time left. Both buttons swap the table shown for the current language. Yes
 * also swaps the tool sets, freezes the particles at their start and completes the step; no plays
 * instruction 8 and hides the previous buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using UnityEngine.UI;

namespace Element_properties
{
    public class ExperimentManager : MonoBehaviour
    {
        public GameObject table1, table2;
        public Button yesButton, noButton, prevButton;
        public GameObject tableEN1, tableEN2;
        public Button yesENButton, noENButton, prevENButton;
        public GameObject oldTools, newTools;
        public ParticleSystem particleSystem;
        /// <summary>
        /// oneShot limits SwitcherEvent to one use; playCorOneTime keeps PlayGoNext from starting a
        /// second countdown until OnClickedYes clears it.
        /// </summary>
        private bool oneShot, playCorOneTime;
        /// <summary>
        /// Remaining seconds of the running countdown, reduced each pass by Time.deltaTime.
        /// </summary>
        private float invincibleTimeLeft;
        private const float time = 8f;
        /// <summary>
        /// Seconds still to wait, updated during the countdown so a resume after a pause continues
        /// from where it stopped instead of from 8.
        /// </summary>
        private float timeBeforPause;
        /// <summary>
        /// True while WaitSeconds is running or was stopped by a pause, so PlayCortine knows
        /// whether to restart it.
        /// </summary>
        private bool cortineIsPlay;
        // Start is called before the first frame update
        void Start()
        {
            // Pause and resume are static events, so both handlers are removed again in OnDestroy.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

            timeBeforPause = time;
            yesButton.onClick.AddListener(OnClickedYes);
            noButton.onClick.AddListener(OnClickedNo);
            yesENButton.onClick.AddListener(OnClickedYes);
            noENButton.onClick.AddListener(OnClickedNo);

        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        private void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(WaitSeconds());
            }
        }
        public void PlayGoNext()
        {
            // Each call resets the countdown to the full 8 seconds, even while one is already
            // running.
            timeBeforPause = time;
            if (!playCorOneTime)
            {
                StartCoroutine(WaitSeconds());
                playCorOneTime = true;
            }
        }

        private void StopCortine()
        {
            StopAllCoroutines();
        }

        public void OnClickedYes()
        {
            if (EventsManager.instance)
            {
                // Re-enables the step switching that SwitcherEvent turned off.
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
            oldTools.SetActive(false);
            newTools.SetActive(true);
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                table1.SetActive(false);
                table2.SetActive(true);
            }
            else
            {
                tableEN1.SetActive(false);
                tableEN2.SetActive(true);
            }
            // Lets PlayGoNext start a fresh countdown.
            playCorOneTime = false;
            StartCoroutine(PausePartical());
            StepsOrderTemplate.instance.SetStepCompleted();
        }

        public void OnClickedNo()
        {
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                table1.SetActive(true);
                table2.SetActive(false);
            }
            else
            {
                tableEN1.SetActive(true);
                tableEN2.SetActive(false);
            }
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder1();
            ListInstructionsManager.instance.PalyInstruction(8);
            prevButton.gameObject.SetActive(false);
            prevENButton.gameObject.SetActive(false);
        }

        public void SwitcherEvent()
        {
            if (!oneShot && ListInstructionsManager.instance.currentIndex == 5)
            {
                if (EventsManager.instance)
                    EventsManager.instance.DisableSwitchStepsOrder1();
                oneShot = true;
            }
        }


        IEnumerator WaitSeconds()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0f)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause = invincibleTimeLeft;
                    // Inside the loop the value is above zero, so the condition already holds and
                    // each pass subtracts one frame's deltaTime. Example: paused with 3.2 seconds
                    // left, timeBeforPause holds about 3.2 and resume restarts the wait from
                    // there.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // The message and completion happen only at instruction 3 or 6, and only if the
                // instructions are not already complete.
                if (!ListInstructionsManager.instance.Completed)
                {
                    if (ListInstructionsManager.instance.currentIndex == 3
                        || ListInstructionsManager.instance.currentIndex == 6)
                    {
                        MessageRobot.instance.ShowTextMessageWithShareDBWithSize("NotifyCanGoNext", false, 4f, MessageSize.Samll);
                        ListInstructionsManager.instance.SetComplete();

                    }

                }
            }
            // Cleared on a natural finish so a later resume does not start the countdown again.
            cortineIsPlay = false;
        }

        IEnumerator PausePartical()
        {
            // Waits until newTools is active, which OnClickedYes has just set, before touching the
            // particles.
            yield return new WaitUntil(() => newTools.activeSelf == true);
            // Play followed at once by Pause leaves the effect frozen at its start.
            particleSystem.Play();
            particleSystem.Pause();
        }
    }
}
