/*
 * Moves a LiquidContainer's fill level toward a target each frame. StartFill raises the level
 * until it reaches fullLimitValue. StartEmpty lowers it, either to lowLimitValue or, when
 * isLowLimit is off, to the value passed in. Both calls overwrite fullLimitValue and set exactly
 * one of the two direction flags. Update does nothing while PauseManager reports a pause.
 */
using Template;
using UnityEngine;

namespace Liquid
{
    [RequireComponent(typeof(LiquidContainer))]
    public class FillEmptyLiquid : MonoBehaviour
    {
        /// <summary>
        /// Rates are fill fraction per second, scaled by speed. With 0.1 and speed 1 at 60 frames
        /// per second, each frame adds about 0.0017, so filling from 0 to 0.5 takes about five
        /// seconds.
        /// </summary>
        public float incrmentValue = 0.1f;
        public float decremntValue = 0.1f;
        public float fullLimitValue = 0.5f;
        public float lowLimitValue = 0.01f;
        public float speed = 1;
        public bool isLowLimit = true;
        [HideInInspector]
        public bool startIncrment;
        [HideInInspector]
        public bool startDecrment;

        private LiquidContainer liquidContainer;
        void Start()
        {
            liquidContainer = this.GetComponent<LiquidContainer>();
        }
        /// <summary>
        /// The argument becomes the target level, not the rate; the rate field keeps its value.
        /// </summary>
        public void StartFill(float incrmentValue)
        {
            fullLimitValue = incrmentValue;
            startIncrment = true;
            startDecrment = false;
        }
        public void StartEmpty(float decremntValue)
        {
            fullLimitValue = decremntValue;
            startIncrment = false;
            startDecrment = true;
        }

        // Update is called once per frame
        void Update()
        {
            if (PauseManager.instance)
                if (PauseManager.instance.isPaused)
                    return;
            if (startIncrment)
            {
                // The level can pass the target by up to one frame's step before the flag clears
                // on the next frame.
                if (liquidContainer.FillAmountPercent < fullLimitValue)
                {
                    liquidContainer.FillAmountPercent += incrmentValue * Time.deltaTime * speed;

                }
                else
                {
                    startIncrment = false;
                }
            }
            if (startDecrment)
            {
                // In this mode the value passed to StartEmpty is ignored and lowLimitValue is the
                // floor; the return skips the branch below.
                if (isLowLimit)
                {
                    if (liquidContainer.FillAmountPercent > lowLimitValue)
                    {
                        liquidContainer.FillAmountPercent -= decremntValue * Time.deltaTime * speed;
                    }
                    else
                    {
                        startDecrment = false;
                    }
                    return;
                }
                // Without the low limit the level drops first and is tested after, so it ends just
                // under the value passed to StartEmpty.
                liquidContainer.FillAmountPercent -= decremntValue * Time.deltaTime * speed;
                if (liquidContainer.FillAmountPercent < fullLimitValue)
                {
                    startDecrment = false;
                }
            }
        }
    }
}
