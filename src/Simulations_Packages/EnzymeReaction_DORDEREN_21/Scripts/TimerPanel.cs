/*
 * Drives the on-screen countdown from the shared Timer. Enabling the panel starts the timer, and
 * each frame writes the remaining time as two two-digit fields. When the time reaches zero, the
 * timer is stopped once. endTime guards that stop so it runs a single time until
 * StartTimerButtonClick clears it.
 */
using UnityEngine;
using TMPro;
using Template;

namespace EnzymeReaction_DORDEREN_21
{
    public class TimerPanel : MonoBehaviour
    {
       
        [SerializeField] private TextMeshProUGUI timeText;
        [SerializeField] private bool endTime;
        private int typeTime = 0;

        private void OnEnable()
        {
            // Runs every time the panel becomes active, so each time it is shown the shared Timer
            // is started again.
            Timer.instance.StartTimer();
        }

        private void Update()
        {
            DisplayTime(Timer.instance.timeRemaining);
        }

        private void DisplayTime(float timeToDisplay)
        {

            // The first field is whole multiples of 60 and the second is the remainder. For
            // example, 125 shows as "02:05" and 59.7 as "00:59".
            float hours = Mathf.FloorToInt(timeToDisplay / 60);
            float minutes = Mathf.FloorToInt(timeToDisplay % 60);
            timeText.text = string.Format("{0:00}:{1:00}", hours, minutes);
            // The text is written before this check, and both zero and negative remaining time
            // trigger the stop.
            if (timeToDisplay <= 0)
            {
                if (endTime == false)
                {
                    endTime = true;
                    ResetButtonClick();
                }
            }
        }
        void Backbutton()
        {
            UIReferences.instance.mainPanel.SetActive(true);
            UIReferences.instance.instructionPanel.SetActive(true);
            UIReferences.instance.timerInfoPanel.SetActive(false);
        }

        void SelectM()
        {
            typeTime = 1;
        }

        void SelectS()
        {
            typeTime = 0;
        }

        /// <summary>
        ///when click on start button
        /// </summary>
        public void StartTimerButtonClick()
        {
            ActiveText(true);
            endTime = false;
            Timer.instance.StartTimer();
            if (EventsManager.instance)
                EventsManager.instance.StartTimer();
        }

        /// <summary>
        /// Besides stopping the Timer, also stops this component's coroutines and sets the time
        /// type back to 0.
        /// </summary>
        private void ResetButtonClick()
        {
            endTime = true;
            Timer.instance.StopTimer();
            typeTime = 0;
            StopAllCoroutines();
        }

        /// <summary>
        ///  active text
        /// </summary>
        private void ActiveText(bool active)
        {

            timeText.gameObject.SetActive(active);

        }


    }
}
