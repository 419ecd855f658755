/*
 * Countdown panel over the shared Timer. Update shows the remaining time as mm:ss, the start
 * button starts the timer and hides itself, and the quick-time button writes speedValue into
 * Timer.quickTime and fires onSpeedUp. When Timer reports isDone, the panel stops the timer, waits
 * timeToClose seconds, notifies EventsManager and deactivates itself. instance refers to the most
 * recent instance to run Awake.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Template
{
    public class TimerPanel : MonoBehaviour
    {
        public static TimerPanel instance;

        [SerializeField]
        private Button startButton, quickTimeButton;

        [SerializeField]
        private TextMeshProUGUI timeText;

        [SerializeField]
        private float speedValue;

        [SerializeField]
        private bool endTime;

        [SerializeField]
        private float timeToClose = 2f;

        [SerializeField]
        private UnityEvent onSpeedUp;

        private int typeTime;

        private void OnEnable()
        {
            // Resetting here makes each showing of the panel start a fresh countdown, and clearing
            // endTime lets the end be detected again.
            Timer.instance.RestTime();
            endTime = false;
            typeTime = 0;
        }

        private void Awake()
        {
            instance = this;

            if (startButton)
                startButton.onClick.AddListener(StartTimerButtonClick);


            if (quickTimeButton)
                quickTimeButton.onClick.AddListener(SpeedUpTimer);
        }


        private void Update()
        {
            DisplayTime(Timer.instance.timeRemaining);
        }

        private void DisplayTime(float timeToDisplay)
        {
            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);

            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            // endTime limits the end handling to once per countdown, even though Timer stays done
            // across many frames.
            if (Timer.instance.isDone && !endTime)
            {
                endTime = true;
                // The reset must run before Close is started, because it calls StopAllCoroutines.
                // In the other order the close coroutine would be cancelled at once.
                ResetButtonClick();
                StartCoroutine(Close());
            }
        }

        public void StartTimerButtonClick()
         {
            ActiveText(true);
            endTime = false;
            Timer.instance.StartTimer();
            startButton.gameObject.SetActive(false);

            if (EventsManager.instance)
                EventsManager.instance.StartTimer();
        }

        public void SpeedUpTimer()
        {
            Timer.instance.quickTime = speedValue;
            onSpeedUp.Invoke();
        }

        private void ResetButtonClick()
        {
            endTime = true;
            Timer.instance.StopTimer();
            typeTime = 0;
            StopAllCoroutines();
        }

        private System.Collections.IEnumerator Close()
        {
            // WaitForSeconds uses scaled time, so a lowered Time.timeScale lengthens this wait.
            yield return new WaitForSeconds(timeToClose);

            if (EventsManager.instance)
                EventsManager.instance.EndTimer();

            gameObject.SetActive(false);
        }

        private void ActiveText(bool active)
        {
            timeText.gameObject.SetActive(active);
        }

    }
}
