/*
 * Counts down a quiz from time seconds using wall-clock time since Awake rather than accumulated
 * deltaTime. While timerIsRunning, timeRemaining equals time minus (Time.time minus startTime). On
 * the frame after it reaches zero or below, it is clamped to 0, endTime fires once and the timer
 * stops. OnEnd then records finishTime and tells the quiz manager that time is up.
 */
using QuizFive;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class QuizTimer : MonoBehaviour
    {
        public static QuizTimer instance;

        public bool timerIsRunning;

        public float timeRemaining = 300;
        public float time = 300;

        public UnityEvent endTime;

        public float startTime;
        public float finishTime;

        public float currentTime;

        private void Awake()
        {
            instance = this;
            // The clock starts here, not when timerIsRunning becomes true. Example: with time 300,
            // starting the run 20 s after Awake leaves about 280 s.
            startTime = Time.time;
            endTime.AddListener(OnEnd);

        }


        void Update()
        {
            if (timerIsRunning)
            {
                if (timeRemaining > 0)
                {
                    currentTime = Time.time - startTime;
                    timeRemaining = time - currentTime;
                }
                else
                {
                    timeRemaining = 0;
                    endTime.Invoke();
                    timerIsRunning = false;
                }
            }
        }

        public void OnEnd()
        {
            finishTime = Time.time;
            QuizFiveQuestionsMaanger.instance.SetEndTime(true);

        }

    }
}
