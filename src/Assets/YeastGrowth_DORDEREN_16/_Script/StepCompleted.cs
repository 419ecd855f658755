/*
 * GoNext marks step index done only while the instruction list is not yet completed.
 */
using UnityEngine;

namespace YeastGrowth_DORDEREN_16
{
    public class StepCompleted : MonoBehaviour
    {
        public int index;
        public void GoNext()
        {
            if (!Template.ListInstructionsManager.instance.Completed)
                StepsOrderManager.instance.SetStepCompleted(index);
        }
    }
}
