/*
 * Pours from a beaker into a pot at most once. FillPot passes the beaker's current weight minus
 * beakerValue to Decrease, shows the pot's liquid, calls Increase with potValue and sets
 * completeFill, which ExperimentManager reads and clears. EnableBock unblocks dragging only on its
 * first call.
 */
using Template;
using UnityEngine;

namespace The_effect_of_light
{
    public class FillPotWater : MonoBehaviour
    {
        public FillingSolotion beakerFill;
        public FillingSolotion potFill;

        public float beakerValue;
        public float potValue;
        public bool completeFill;
        private bool isUnBlock;

        public void FillPot()
        {
            if (!completeFill)
            {
                beakerFill.Decrease(beakerFill.fillSolotion.GetBlendShapeWeight(beakerFill.indexBlendshape) -
                                    beakerValue);
                potFill.fillSolotion.gameObject.SetActive(true);
                potFill.Increase(potValue);
                completeFill = true;
            }
        }

        public void EnableBock()
        {
            if (!isUnBlock)
            {
                GetComponent<BlockDragObjects>().UnBlockDarg();
                isUnBlock = true;
            }
        }
    }
}
