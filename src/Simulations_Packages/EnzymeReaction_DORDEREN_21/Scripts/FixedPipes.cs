/*
 * Checks whether every pipe in one of two groups has been fixed in place and reports the matching
 * step to StepsOrderManager. It also unlocks dragging for a group when the instruction list is on
 * that group's step. The first group reports the step held in index. The second always reports
 * step 10 and is checked only while instruction 10 is current. UnBlockingPipes has to run before
 * the pipes of a group can be dragged.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace EnzymeReaction_DORDEREN_21
{
    public class FixedPipes : MonoBehaviour
    {
        public GameObject[] pipeFix, pipeFix2;
        public int index;


        /// <summary>
        /// The completion check sits inside the loop but can only pass on the last iteration, once
        /// every pipe is fixed (for example 3 of 3). An empty array never reports the step.
        /// </summary>
        public void FixedPipesStep()
        {
            int temp = 0;
            for (int i = 0; i < pipeFix.Length; i++)
            {
                if (pipeFix[i].GetComponent<FixObject>().isFixed == true)
                {
                    temp++;
                }
                if (temp == pipeFix.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted(index);
                }
            }
        }

        /// <summary>
        /// Same count as FixedPipesStep but over pipeFix2, and it does nothing unless instruction
        /// 10 is current.
        /// </summary>
        public void FixedLiverPipesStep()
        {
            int temp = 0;
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                for (int i = 0; i < pipeFix2.Length; i++)
                {
                    if (pipeFix2[i].GetComponent<FixObject>().isFixed == true)
                    {
                        temp++;
                    }
                    if (temp == pipeFix2.Length)
                    {
                        StepsOrderManager.instance.SetStepCompleted(10);
                    }
                }
            }

        }

        /// <summary>
        /// Every pipe needs a BlockDragObjects component. Both branches also require that the
        /// current instruction is not yet completed.
        /// </summary>
        public void UnBlockingPipes()
        {
            if (ListInstructionsManager.instance.currentIndex == 5 && ListInstructionsManager.instance.Completed == false)
            {
                foreach (GameObject item in pipeFix)
                {
                    item.GetComponent<BlockDragObjects>().UnBlockDarg();
                }
            }

            if (ListInstructionsManager.instance.currentIndex == 10 && ListInstructionsManager.instance.Completed == false)
            {
                foreach (GameObject item in pipeFix2)
                {
                    item.GetComponent<BlockDragObjects>().UnBlockDarg();
                }
            }
        }
    }
}
