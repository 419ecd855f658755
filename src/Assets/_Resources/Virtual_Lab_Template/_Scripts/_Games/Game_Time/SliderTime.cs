/*
 * Runs a timer that fills a slider from 0 to time, advancing at quickTime times real time while
 * the experiment is not paused. StartTimer resets and starts it, and Update invokes endTime once
 * when time is reached. StopTimer halts it early. Awake adds a sound clip to endTime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Template
{
    public class SliderTime : MonoBehaviour
    {
        public Slider slider;
        public float time;

        public float quickTime;
        public UnityEvent endTime;
        public UnityEvent startTimer;

        public float timeRemaining;
        public bool isDone;
        public bool timerIsRunning = false;

        private void Awake()
        {
            endTime.AddListener(AudioEnable);
        }
        void Update()
        {
            if (PauseManager.instance.isPaused)
            {
                return;
            }
            if (timerIsRunning)
            {
                if (timeRemaining < time)
                {
                    // With time 10 and quickTime 2, the slider fills in 5 seconds.
                    timeRemaining += Time.deltaTime * quickTime;
                    slider.value = timeRemaining;
                }
                else
                {
                    if (!isDone)
                    {
                        endTime.Invoke();
                        isDone = true;

                    }
                    // Unlike endTime, EndTimer is called every frame while the timer stays running
                    // after reaching the end.
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EndTimer();
                    }
                }
            }
        }
        public void RestTime()
        {
            slider.value = 0;
            timeRemaining = 0;
            timerIsRunning = false;
            isDone = false;
        }
        public void StartTimer()
        {
            slider.value = 0;
            slider.maxValue = time;
            timeRemaining = 0;
            timerIsRunning = true;
            isDone = false;
            startTimer.Invoke();
        }

        public void StopTimer()
        {
            timerIsRunning = false;
            if (!isDone)
            {
                endTime.Invoke();
            }
        }

        /// <summary>
        /// Changes the duration without updating slider.maxValue, which StartTimer sets.
        /// </summary>
        public void SetTime(float time)
        {
            this.time = time;
            timeRemaining = 0;
        }

        void AudioEnable()
        {
            SoundSceneManager.instance.PlayClip(0);
        }

    }
}
