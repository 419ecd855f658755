/*
 * Closes the funnel step and starts the experiment timer at most once. StepDone sends the funnel
 * back to its rest position with its collider off, hides the funnel paper, marks the current
 * instruction complete and tells the user they can go on. EnableTimer shows the timer panel and
 * starts the global Timer; the two methods share no state.
 */
using Template;
using UnityEngine;

namespace Genetic_material_extraction
{
    public class ExperimentManager : MonoBehaviour
    {
        public GameObject funnel;
        public GameObject funnelPaper;
        /// <summary>
        /// Guards EnableTimer: once true, later calls do nothing, so a value of true set in the
        /// inspector keeps the timer from ever starting here.
        /// </summary>
        public bool enableOneShot;
        public void StepDone()
        {
            // EventsManager may be absent from the scene, so its call is skipped when instance is
            // null.
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            funnel.GetComponent<RepostionObject>().activeRepostion = true;
            funnel.GetComponent<Collider>().enabled = false;
            funnelPaper.SetActive(false);
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false ,4f);
        }
        public void EnableTimer()
        {
            if (!enableOneShot)
            {
                UIReferncePanels.instance.timerPanel.SetActive(true);
                Timer.instance.StartTimer();
                enableOneShot = true;
            }
        }
    }
}
