/*
 * Ties a pourable container's RotateToEmpty to its liquid. When a pour ends, the entry at
 * currentIndex in otherObjects is marked not filling. ChangeLowLimit lowers the FillEmptyLiquid
 * floor relative to the current fill.
 */
using UnityEngine;
using Liquid;
using Template;

namespace HowDoMattersMixWithWaterToFormMixtures364
{
    public class EmptyBeakerEvent : MonoBehaviour
    {
        LiquidContainer LiquidContainer;
        FillEmptyLiquid fillEmptyLiquid;
        RotateToEmpty rotateToEmpty;

        private void Awake()
        {
            LiquidContainer = GetComponent<LiquidContainer>();
            fillEmptyLiquid = GetComponent<FillEmptyLiquid>();
            rotateToEmpty = GetComponent<RotateToEmpty>();
        }

        private void Start()
        {
            rotateToEmpty.endFill.AddListener(() =>
            {
                rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].isFill = false;
            });
            
        }

        /// <summary>
        /// Skips any decrease that would take the limit below zero: a fill of 60 minus 20 sets 40,
        /// while minus 70 leaves the limit unchanged.
        /// </summary>
        public void ChangeLowLimit(float decreaseValue)
        {
            if (!(LiquidContainer.fillAmountPercent - decreaseValue < 0))
            {
                fillEmptyLiquid.lowLimitValue = LiquidContainer.fillAmountPercent - decreaseValue;
            }
        }
    }
}
