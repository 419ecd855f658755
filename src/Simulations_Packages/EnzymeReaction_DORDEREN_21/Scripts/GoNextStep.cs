/*
 * Hides the timer panel, resets the shared Timer with quickTime back to 1 and marks the step in
 * index as completed.
 */
using Template;
using UnityEngine;

namespace EnzymeReaction_DORDEREN_21
{
    public class GoNextStep : MonoBehaviour
    {
        public int index;
        public void GoNext()
        {
            UIReferncePanels.instance.timerPanel.SetActive(false);
            Timer.instance.RestTime();
            Timer.instance.quickTime = 1;
            StepsOrderManager.instance.SetStepCompleted(index);
        }
    }
}
