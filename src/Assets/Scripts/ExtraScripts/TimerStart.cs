/*
 * Shows the timer panel and starts the Timer, but only while the current instruction is not yet
 * marked completed.
 */
using MicroScope;
using Template;
using UnityEngine;

namespace YeastGrowth_DORDEREN_16
{
    public class TimerStart : MonoBehaviour
    {
        public void StartTimerPanel()
        {
            if(!ListInstructionsManager.instance.Completed){
                UIReferncePanels.instance.timerPanel.SetActive(true);
                Timer.instance.StartTimer();
            }    
        }
    }

}
