/*
 * Eases the LiquidContainer's fill toward a target at speed per second, one Update step per frame.
 * Colour requests are passed on to the ColoringLiquid on the same object.
 */
using UnityEngine;

namespace Liquid
{
    // Fills or empties a container's liquid over the frames to the level asked for, and colours it.
    [RequireComponent(typeof(LiquidContainer))]
    public class LiquidManager : MonoBehaviour
    {
        public float speed = 0.1f;

        private LiquidContainer liquidContainer;
        private ColoringLiquid coloringLiquid;
        private float targetFill;
        private bool isFilling;

        void Awake()
        {
            liquidContainer = GetComponent<LiquidContainer>();
            coloringLiquid = GetComponent<ColoringLiquid>();
        }

        public void Increase(float fillAmount)
        {
            // Never lowers the level: at 0.6, Increase(0.4) keeps 0.6 as the target and stops on
            // the next frame.
            targetFill = Mathf.Max(Mathf.Clamp01(fillAmount), liquidContainer.FillAmountPercent);
            isFilling = true;
        }

        public void Decrease(float fillAmount)
        {
            // Never raises the level, in the same way.
            targetFill = Mathf.Min(Mathf.Clamp01(fillAmount), liquidContainer.FillAmountPercent);
            isFilling = true;
        }

        public void Coloring(Color color)
        {
            coloringLiquid.Coloring(color);
        }

        public void Coloring(Color color, float time)
        {
            coloringLiquid.Coloring(color, time);
        }

        void Update()
        {
            if (!isFilling)
                return;
            // At speed 0.1, going from empty to full takes ten seconds.
            liquidContainer.FillAmountPercent = Mathf.MoveTowards(liquidContainer.FillAmountPercent, targetFill, speed * Time.deltaTime);
            // Stops once the level reaches the target.
            if (Mathf.Approximately(liquidContainer.FillAmountPercent, targetFill))
            {
                isFilling = false;
            }
        }
    }
}
