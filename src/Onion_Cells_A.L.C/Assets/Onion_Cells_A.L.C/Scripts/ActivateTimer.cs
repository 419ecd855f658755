/*
 * Shows the timer panel and restarts the timer with the given duration, setting both time and
 * timeRemaining to it and quickTime to 1.
 */
using Template;
using UnityEngine;

namespace investigating_the_chromosomes
{
    public class ActivateTimer : MonoBehaviour
    {
        public Timer timer;
        public void ActiveTimer(float time)
        {
            UIReferncePanels.instance.timerPanel.SetActive(true);
            timer.timeRemaining = time; timer.time = time; timer.quickTime = 1;
            timer.StartTimer();
        }
    }
}
