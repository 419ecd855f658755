/*
 * Marks numbered fill slots and tells the step order manager that its configured step is completed
 * once every slot in the array has been marked.
 */
using UnityEngine;

namespace LiquidDensity
{
    public class Check3PippetFill : MonoBehaviour
    {
        public bool[] isFilled;
        public int stepIndex;

        public void SetFill(int index)
        {
            // An index outside the array throws here. Marking an already filled slot runs the
            // check again, so the step can be reported more than once.
            isFilled[index] = true;

            bool isAllFilled = true;

            for (int i = 0; i < isFilled.Length; i++)
            {
                if (isFilled[i] == false)
                {
                    isAllFilled = false;
                    break;
                }

            }

            if (isAllFilled)
            {
                StepsOrderManager.instance.SetStepCompleted(stepIndex);
            }
        }

    }
}
