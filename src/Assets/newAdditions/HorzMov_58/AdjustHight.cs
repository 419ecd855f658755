/*
 * Cycles the ramp stand through three height presets on each click and, while instruction step 3
 * is current, marks that step completed.
 */
using UnityEngine;
using Template;

namespace HorzMov_58
{
    public class AdjustHight : MonoBehaviour
    {
        public FillingSolotion fillingSolotion;

        /// <summary>
        /// Preset index. Awake sets it to 2, so the first click wraps it to 0, giving the cycle 0,
        /// 1, 2, 0.
        /// </summary>
        int i;

        private void Awake()
        {

            i = 2;
        }

        private void OnMouseDown()
        {
            i++;

            if (i == 3)
            {
                i = 0;
            }

            ToolRef.instance.SetStandHight(i);
           

            if ((ListInstructionsManager.instance.currentIndex == 3))
            {
                StepsOrderManager.instance.steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                ListInstructionsManager.instance.Completed = true;
                
                
            }

        }


    }
}
