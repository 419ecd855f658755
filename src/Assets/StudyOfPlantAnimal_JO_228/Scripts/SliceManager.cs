/*
 * Holds two groups of slices and completes the current instruction once every slice in the group
 * tied to that instruction reports sliceAdded.
 */
using UnityEngine;
using Template;

namespace StudyOfPlantAnimal_JO_228
{
    
    public class SliceManager : MonoBehaviour
    {

        public static SliceManager instance;
        public CheckSlices[] firstSlice;
        public CheckSlices[] seconedSlices;

        private void Start()
        {
            // instance is assigned only here, so it stays null until this Start runs.
            instance = this;
        }

        public void AllIsAdded()
        {
            // Instruction 4 checks firstSlice and instruction 7 checks seconedSlices; at any other
            // index nothing happens.
            if (ListInstructionsManager.instance.currentIndex == 4)
            {
                int counter = 0;
                for (int i = 0; i < firstSlice.Length; i++)
                {

                    if (firstSlice[i].sliceAdded)
                    {
                        counter++;
                    }
                    // The count can equal the length only on the last pass, and only when every
                    // slice is added. For example, three added slices give counter 3 at i = 2 and
                    // one SetComplete call. An empty array never calls it.
                    if (counter == firstSlice.Length)
                    {
                        ListInstructionsManager.instance.SetComplete();
                    }
                }
            }

            if (ListInstructionsManager.instance.currentIndex == 7)
            {
                int counter = 0;
                for (int i = 0; i < seconedSlices.Length; i++)
                {

                    if (seconedSlices[i].sliceAdded)
                    {
                        counter++;
                    }
                    if (counter == seconedSlices.Length)
                    {
                        ListInstructionsManager.instance.SetComplete();
                    }
                }
            }
        }
    }
}
