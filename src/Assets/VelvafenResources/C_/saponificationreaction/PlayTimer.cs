/*
 * Configures and starts the shared timer in two phases, and raises halfFirstTimeDone once the
 * remaining time drops to timeNext. Play sets the first duration only once; PlaySecound sets
 * secoundTime whenever the instruction index is 9 or 10. The quick-time value saved at Start is
 * the baseline that ReduceQuickTime adds to and ResetQuickTime restores.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace saponificationreaction
{
    public class PlayTimer : MonoBehaviour
    {
        public UnityEvent halfFirstTimeDone;

        public float time;
        public float timeNext;
        public float secoundTime;

        public float quickTimeIncrease;
        public bool nextDone;
        private bool isTimerOneDone;

        private float oldQuickTime;

        private void Start()
        {
            oldQuickTime = Timer.instance.quickTime;
        }

        private void Update()
        {
            if (!Timer.instance.timerIsRunning)
            {
                return;
            }

            // Waits until the remaining time is at or below timeNext; for example, with timeNext
            // 30 it fires once 30 or fewer seconds remain.
            if (Timer.instance.timeRemaining > timeNext) return;

            // nextDone is never cleared here, so the event fires only once per component, even
            // after PlaySecound restarts the timer.
            if (!nextDone)
            {
                nextDone = true;
                // If quick time differs from its baseline, it is set to the baseline plus a
                // quarter of quickTimeIncrease before the event fires.
                if (Timer.instance.quickTime != oldQuickTime)
                {
                    ReduceQuickTime(.25f);
                }

                halfFirstTimeDone.Invoke();
            }
        }


        public void Play()
        {
            if (!isTimerOneDone)
            {
                Timer.instance.time = time;
                Timer.instance.timeRemaining = time;

                StartTimer();

                isTimerOneDone = true;
            }
        }

        public void PlaySecound()
        {
            if (ListInstructionsManager.instance.currentIndex == 9 ||
                ListInstructionsManager.instance.currentIndex == 10)
            {
                Timer.instance.time = secoundTime;
                Timer.instance.timeRemaining = secoundTime;
                
                StartTimer();
            }
        }

        void StartTimer()
        {
            UIReferncePanels.instance.timerPanel.SetActive(true);
            Timer.instance.StartTimer();
        }

        public void ReduceQuickTime(float speed)
        {
            // For example, a baseline of 1, an increase of 4 and a speed of 0.25 give 1 + 1 = 2.
            Timer.instance.quickTime = quickTimeIncrease * speed + oldQuickTime;
        }

        public void ResetQuickTime()
        {
            Timer.instance.quickTime = oldQuickTime;
        }
    }
}
