/*
 * Works with a liquid container, its filler and a RotateToEmpty on the same object. When emptying
 * ends, the target at RotateToEmpty.currentIndex is flagged unfilled. ChangeLowLimit lowers the
 * filler's limit relative to the current fill.
 */
using UnityEngine;
using Liquid;
namespace DissolvingConcept313
{
    public class EmptyBeakerEvent : MonoBehaviour
    {
        LiquidContainer LiquidContainer;
        FillEmptyLiquid fillEmptyLiquid;
        Template.RotateToEmpty rotateToEmpty;
        private void Awake()
        {
            LiquidContainer = GetComponent<LiquidContainer>();
            fillEmptyLiquid = GetComponent<FillEmptyLiquid>();
            rotateToEmpty = GetComponent<Template.RotateToEmpty>();
        }
        private void Start()
        {
            rotateToEmpty.endFill.AddListener(delegate
            {
                rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].
                isFill = false;

            });
        }
        public void ChangeLowLimit(float decreaseValue)
        {
            // Skips any change that would go negative: fill 50 and decrease 20 sets the limit to
            // 30, while fill 30 and decrease 40 leaves it unchanged.
            if(LiquidContainer.fillAmountPercent - decreaseValue >= 0)
            {
                fillEmptyLiquid.lowLimitValue = LiquidContainer.fillAmountPercent - decreaseValue;
            }
           
        }
    }
}
