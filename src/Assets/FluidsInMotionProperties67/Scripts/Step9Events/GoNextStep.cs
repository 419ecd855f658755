/*
 * Completes stepIndex through StepsOrderManager after timeWait seconds.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace FluidsInMotionProperties67
{
    // for move to next indext
    public class GoNextStep : MonoBehaviour
    {
        public int stepIndex;
        public float timeWait;
        public void Next()
        {
            StartCoroutine(CompleteStep());
            // Switching is re-enabled at once, before the timeWait delay has run.
            // SetStepCompleted(int) still only acts if stepIndex is current when the delay ends.
            if (EventsManager.instance) {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }
        IEnumerator CompleteStep() {
            yield return new WaitForSeconds(timeWait);
            StepsOrderManager.instance.SetStepCompleted(stepIndex);        
        }
    }
}
