/*
 * Lets an editor event mark any step index done on the step manager.
 */
using UnityEngine;

namespace YeastGrowth_DORDEREN_16{
    public class GoNextStep : MonoBehaviour
    {
        public void StepComplete(int index)
        {
            StepsOrderManager.instance.SetStepCompleted(index);
        }
    }
}
