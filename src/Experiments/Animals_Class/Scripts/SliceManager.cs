/*
 * Decides when a multi-slice instruction is finished: each fixed slide calls AllSliceTried, which
 * counts the set flags for instruction 7 or 14 and, once all are set, completes the instruction
 * and clears the flags.
 */
using UnityEngine;
using Template;

namespace AnimalClassification
{
    public class SliceManager : MonoBehaviour
    {
        public static SliceManager instance;

        public AllSliceAdded[] brokeSliceSteps;
        public AllSliceAdded[] brokeSliceSteps2;
        public int stepIndex;
        /// <summary>
        /// Only the first instance becomes the shared one; later ones leave it unchanged.
        /// </summary>
        private void Awake()
        {
            if(instance == null)
            {
                instance = this;
            }
        }
        public void AllSliceTried()
        {
            if (ListInstructionsManager.instance.currentIndex == 7)
            {
                int complete = 0;

                if (complete > brokeSliceSteps.Length)
                    return;

                for (int i = 0; i < brokeSliceSteps.Length; i++)
                {
                    if (brokeSliceSteps[i].SliceAdded)
                    {
                        complete++;
                    }
                }

                // With 3 entries and 2 flags set, complete is 2 and nothing happens; an empty
                // array matches at 0 and completes at once.
                if (complete == brokeSliceSteps.Length)
                {
                    ListInstructionsManager.instance.SetComplete();


                    // Clearing the flags after completing means a later visit to this instruction
                    // counts from zero again.
                    for (int i = 0; i < brokeSliceSteps.Length; i++)
                    {
                        if (brokeSliceSteps[i].SliceAdded)
                        {
                            brokeSliceSteps[i].SliceAdded = false;
                        }
                    }
                }
            }

            // Same counting as above, for instruction 14 over brokeSliceSteps2.
            if (ListInstructionsManager.instance.currentIndex == 14)
            {
                int complete = 0;

                for (int i = 0; i < brokeSliceSteps2.Length; i++)
                {
                    if (brokeSliceSteps2[i].SliceAdded)
                    {
                        complete++;
                    }
                }

                if (complete == brokeSliceSteps2.Length)
                {
                    ListInstructionsManager.instance.SetComplete();

                    for (int i = 0; i < brokeSliceSteps2.Length; i++)
                    {
                        if (brokeSliceSteps2[i].SliceAdded)
                        {
                            brokeSliceSteps2[i].SliceAdded = false;
                        }
                    }
                }
            }

        }
    }

}
