/*
 * Fills a bowl's liquid in steps and reports a step as done once both liquids are in. Each fill
 * adds to the container's current percentage and hands the new target to FillEmptyLiquid. The two
 * flags are set from outside and checked by StepNext.
 */
using UnityEngine;
using Liquid;
using Template;

namespace Determine_the_amount
{
    public class BowlEvent : MonoBehaviour
    {
        private LiquidContainer liquid;
        private FillEmptyLiquid fillEmpty;

        private bool fillWater;
        private bool fillVinger;

        public bool FillWater
        {
            get { return fillWater; }
            set { fillWater = value; }
        }
        public bool FillVinger
        {
            get { return fillVinger; }
            set { fillVinger = value; }
        }

        private void Start()
        {
            // Both components must sit on the same object, since FillBowl uses them without
            // checks.
            liquid = GetComponent<LiquidContainer>();
            fillEmpty = GetComponent<FillEmptyLiquid>();
        }
        public void FillBowl(float fillValue)
        {
            // For example, 30 already filled plus a fillValue of 20 starts a fill towards 50.
            float value = liquid.FillAmountPercent + fillValue;
            print(value);
            fillEmpty.StartFill(value);
        }

        public void StepNext()
        {
            if (FillWater && FillVinger)
            {
                // Step 3 is completed only when both flags are true, whichever order they were set
                // in.
                StepsOrderTemplate.instance.SetStepCompleted(3);
            }
        }
    }
}
