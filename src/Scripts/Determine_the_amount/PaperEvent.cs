/*
 * Crumples the paper by setting blend shape 0 to its full weight of 100, but only while
 * instruction 11 is current and unfinished.
 */
using Template;
using UnityEngine;

namespace Determine_the_amount
{
    public class PaperEvent : MonoBehaviour
    {
        private SkinnedMeshRenderer paper;

        private void Start()
        {
            paper = GetComponent<SkinnedMeshRenderer>();
        }

        public void PaperCrumbed()
        {
            if (ListInstructionsManager.instance.currentIndex == 11 && !ListInstructionsManager.instance.Completed)
            {
                paper.SetBlendShapeWeight(0, 100);
            }
        }

    }
}
