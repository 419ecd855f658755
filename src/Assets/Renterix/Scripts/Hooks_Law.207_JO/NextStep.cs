/*
 * Marks a step completed in StepsOrderManager only when the instruction list's current index
 * equals the step passed in, so calls made at other steps are ignored.
 */
using Template;
using UnityEngine;

namespace Hooks_Law_207_JO
{
    public class NextStep : MonoBehaviour
    {
        public void GoNext(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepsOrderManager.instance.SetStepCompleted(stepIndex);
            }
        }
    }
}
