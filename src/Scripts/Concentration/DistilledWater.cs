/*
 * Pours from the bottle: each FiilWater call lowers the bottle's current fill by the sibling
 * FillEmptyLiquid's step and starts emptying toward that level.
 */
using UnityEngine;
using Liquid;

namespace Concentration
{
    public class DistilledWater : MonoBehaviour
    {
        public float decreaseValue;
        LiquidContainer bottleLiquid;
        FillEmptyLiquid emptyLiquid;

        // Start is called before the first frame update
        void Start()
        {
            bottleLiquid = GetComponent<LiquidContainer>();
            emptyLiquid = GetComponent<FillEmptyLiquid>();
        }

        /// <summary>
        /// Start must have run first. Each call lowers the target by one step: fill 0.8 with a step
        /// of 0.2 asks to empty down to 0.6.
        /// </summary>
        public void FiilWater(){
            float perc = bottleLiquid.FillAmountPercent;
            perc -= emptyLiquid.decremntValue;
            emptyLiquid.StartEmpty(perc);
        }
    }
}
