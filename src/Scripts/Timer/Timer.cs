/*
 * Runs a scene timer that counts down from time or, with isIncrement, up from 0 to time, scaled by
 * quickTime. On reaching the limit it fires endTime once (guarded by isDone), calls
 * EventsManager.EndTimer, and stops running. endTime also plays sound clip 0 through
 * SoundSceneManager. RestTime resets the value and flags, StartTimer sets it running, and
 * StopTimer halts it.
 */
using UnityEngine;
using UnityEngine.Events;
using AutoLocalization;
using TMPro;
using UnityEngine.UI;

namespace Template
{
    public class Timer : MonoBehaviour
    {
        public static Timer instance;
        public float timeRemaining;

        /// <summary>
        /// Speed multiplier on deltaTime, set through QuickTimer. 0 freezes the timer and 2 runs it
        /// twice as fast.
        /// </summary>
        public float quickTime;

        public bool timerIsRunning;

        public float time;

        public bool isIncrement;

        public UnityEvent endTime;
        public UnityEvent startTimer;

        public bool isDone;


        private bool isTimeSoundPlayed;
        private void Awake()
        {
            instance = this;
            endTime.AddListener(AudioEnable);
        }


        private void Start()
        {
            RestTime();

        }

        void Update()
        {
            // Clamps overshoot from the last countdown frame. Example: 0.01 left minus a 0.016
            // step gives -0.006, which is reset to 0 here.
            if (timeRemaining < 0)
                timeRemaining = 0;

            if (timerIsRunning)
            {
                if (isIncrement)
                {
                    // Counting up can pass time by up to one frame's step, and the value is not
                    // clamped back to time.
                    if (timeRemaining < time)
                    {
                        timeRemaining += Time.deltaTime * quickTime;
                    }
                    else
                    {

                        if (isDone == false)
                        {
                            endTime.Invoke();
                            isDone = true;
                        }

                        timerIsRunning = false;
                        if (EventsManager.instance)
                        {
                            EventsManager.instance.EndTimer();
                        }


                    }

                }
                else
                {
                    if (timeRemaining < 4 && !isTimeSoundPlayed)
                    {

                        isTimeSoundPlayed = true;
                    }

                    if (timeRemaining > 0)
                    {
                        timeRemaining -= Time.deltaTime * quickTime;
                    }
                    else
                    {
                        Debug.Log("Time has run out!");
                        timeRemaining = 0;


                        if (isDone == false)
                        {
                            endTime.Invoke();
                            isDone = true;
                        }

                        if (EventsManager.instance)
                        {
                            EventsManager.instance.EndTimer();
                        }

                        timerIsRunning = false;

                    }
                }



            }

        }


        public void RestTime()
        {
            isTimeSoundPlayed = false;
            isDone = false;

            if (isIncrement)
            {
                timeRemaining = 0;
            }
            else
            {
                timeRemaining = time;

            }
        }
        /// <summary>
        /// Does not reset timeRemaining, so call RestTime first to start from the beginning rather
        /// than continue.
        /// </summary>
        public void StartTimer()
        {
            timerIsRunning = true;
            isDone = false;
            startTimer.Invoke();
        }

        /// <summary>
        /// isDone is not set here, so each call made before completion fires endTime again.
        /// </summary>
        public void StopTimer()
        {
            timerIsRunning = false;
            if (isDone == false)
            {
                endTime.Invoke();
            }
        }

        /// <summary>
        /// Sets the target and zeroes timeRemaining in either mode. A running countdown therefore
        /// ends on the next frame.
        /// </summary>
        public void SetTime(float time)
        {
            this.time = time;
            timeRemaining = 0;
        }


        private void AudioEnable()
        {

            SoundSceneManager.instance.PlayClip(0);
        }


    }
}
