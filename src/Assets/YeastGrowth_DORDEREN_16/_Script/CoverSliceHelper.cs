/*
 * Swaps a cover slice between its broken and whole models and recolours the drip to match. This
 * happens only while the instruction list is on stepIndex, and calls at any other step do nothing.
 */
using UnityEngine;
using DG.Tweening;
using Template;
namespace YeastGrowth_DORDEREN_16{
    public class CoverSliceHelper : MonoBehaviour
    {
        public Color afterBrokeColor;
        public Color beforeBrokeColor;

        public GameObject brokenCover;
        public GameObject unBrokenCover;

        public GameObject dripChanges;

        public int stepIndex;
        public void BrokenCover()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // Only the whole model is hidden here; brokenCover is left as it is.
                unBrokenCover.SetActive(false);
                // Reading material gives this renderer its own material instance, so only this
                // drip changes colour.
                dripChanges.GetComponent<Renderer>().material.color = afterBrokeColor;
            }
        }

        public void FixCoverSlice()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                brokenCover.SetActive(false);
                unBrokenCover.SetActive(true);
                dripChanges.GetComponent<Renderer>().material.color = beforeBrokeColor;
            } 
        }
    }
}
