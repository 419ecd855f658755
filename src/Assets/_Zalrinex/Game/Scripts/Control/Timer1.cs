/*
 * Singleton stopwatch that measures elapsed run time while leaving out the time spent paused. Each
 * frame, Update checks the Bridge and MainLoacalPanel pause flags and accumulates the paused span;
 * on resume it moves startTime forward by that span. StartTimer and StopTimer record the start and
 * finish moments, and ListInstructionsManager stops the timer when the last step is left.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using AutoLocalization;

namespace Template
{
    public class Timer1 : MonoBehaviour
    {
        public static Timer1 instance;
        public float timeRemaining;
        public bool timerIsRunning;
        public bool isIncrement;
        public UnityEvent endTime;
        public float startTime;
        public float finishTime;
        public float currentTime;
        public float pauseTime;
        public float offsetTime;
        private bool isPause;

        private void Awake()
        {
            instance = this;

        }

        private void Start()
        {
            // Keeps the game, and with it this timer, running while the app is unfocused.
            if (Application.runInBackground == false)
                Application.runInBackground = true;
        }

        // Update is called once per frame
        void Update()
        {
            if (Bridge.instance.isPaused || MainLoacalPanel.instance.pause)
            {
                if (!isPause)
                {
                    isPause = true;
                    pauseTime = Time.time;
                }
            }
            if (!Bridge.instance.isPaused && !MainLoacalPanel.instance.pause)
            {
                // Example: started at 10 s, paused at 30 s, resumed at 45 s; startTime moves to
                // about 25, so at 50 s currentTime reads about 25. The offset used is the one
                // computed on the last paused frame.
                if (isPause == true)
                {
                    isPause = false;
                    startTime += offsetTime;
                }
            }

            if (isPause)
            {
                offsetTime = Time.time - pauseTime;
            }
            else
            {
                // Computed from whatever startTime holds, whether or not StartTimer has been
                // called.
                currentTime = Time.time - startTime;
            }
        }

        public void RestTime()
        {
            timeRemaining = 0;
        }

        public void StartTimer()
        {
            timerIsRunning = true;
            startTime = Time.time;
        }
        public void StopTimer()
        {
            timerIsRunning = false;
            finishTime = Time.time;
        }
    }
}
