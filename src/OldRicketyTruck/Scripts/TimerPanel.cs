/*
 * Shows the shared Timer's remaining time as minutes and seconds every frame. It starts the timer
 * when the panel is enabled and stops it once time runs out.
 */
using Template;
using TMPro;
using UnityEngine;

namespace OldRicketyTruck
{
    public class TimerPanel : MonoBehaviour
    {
        [SerializeField] TextMeshProUGUI timeText;
        [SerializeField] bool endTime;
        int typeTime;
        private void OnEnable()
        {
            Timer.instance.StartTimer();
        }
        private void Update()
        {
            DisplayTime(Timer.instance.timeRemaining);
        }

        void DisplayTime(float timeToDisplay)
        {
            // For 125.7 seconds, minutes is 2 and seconds is 5, shown as 02:05.
            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            // endTime lets the stop run once per run; StartTimerButtonClick clears it for the next
            // one.
            if (timeToDisplay <= 0 && !endTime)
            {
                endTime = true;
                ResetButtonClick();
            }
        }

        private void Backbutton()
        {
            UIReferences.instance.mainPanel.SetActive(true);
            UIReferences.instance.instructionPanel.SetActive(true);
            UIReferences.instance.timerInfoPanel.SetActive(false);
        }
        private void SelectM()
        {
            typeTime = 1;
        }

        private void SelectS()
        {
            typeTime = 0;
        }

        public void StartTimerButtonClick()
        {
            ActiveText(true);
            endTime = false;
            Timer.instance.StartTimer();

            // EventsManager is only notified when an instance exists.
            if (EventsManager.instance)
            {
                EventsManager.instance.StartTimer();
            }
        }

        void ResetButtonClick()
        {
            // Stops the timer and any coroutines on this component, and resets the time type to 0.
            endTime = true;
            Timer.instance.StopTimer();
            typeTime = 0;
            StopAllCoroutines();
        }

        private void ActiveText(bool active)
        {
            timeText.gameObject.SetActive(active);
        }
    }
}
