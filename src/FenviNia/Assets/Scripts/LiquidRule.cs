/*
 * Sets the LiquidContainer fill percent on this object from a table indexed by the current
 * instruction, but only while that index lies inside affectRange.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class LiquidRule : RuleSteps
    {
        [SerializeField]
        private float[] fillAmount;

        Liquid.LiquidContainer lq;

        private void Awake()
        {
            lq = GetComponent<Liquid.LiquidContainer>();
        }

        public override void Apply()
        {
            if (ListInstructionsManager.instance.currentIndex < affectRange.x || ListInstructionsManager.instance.currentIndex > affectRange.y)
            {
                return;
            }
            // For example, at index 2 with fillAmount[2] = 40, fillAmountPercent becomes 40.
            lq.fillAmountPercent = fillAmount[ListInstructionsManager.instance.currentIndex];
        }
    }
}
