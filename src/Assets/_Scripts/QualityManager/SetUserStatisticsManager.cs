/*
 * Each frame while timer1 runs, copies its time into ExpirmentDataManager; on request, turns the
 * instruction position into a progress percentage.
 */
using UnityEngine;
namespace Template
{
    public class SetUserStatisticsManager : MonoBehaviour
    {
        public static SetUserStatisticsManager instance;
        public Timer1 timer1;
        private void Awake()
        {
            instance = this;
        }
        private void Update()
        {
            SetTimeEXpirment();
        }

        public void SetProgress()
        {
            float instructionsLength = ListInstructionsManager.instance.instructionsLength;
            // Counts the current step as done and caps it at the total; index 4 of 12 steps gives
            // 5 / 12 * 100 = 41.67, stored as 42, and the Progress setter ignores any drop.
            float currentstep = Mathf.Min(ListInstructionsManager.instance.currentIndex + 1, instructionsLength);
            float uppercent = (currentstep / instructionsLength) * 100;
            ExpirmentDataManager.instance.Progress = Mathf.RoundToInt(uppercent);
        }

        private void SetTimeEXpirment()
        {
            if (timer1.timerIsRunning)
            {
                ExpirmentDataManager.instance.Time = timer1.currentTime;
            }
        }
    }
}
