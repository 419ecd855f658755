/*
 * Runs a timed mixing effect on a set of tubes, driven by the shared Timer. When the timer starts,
 * each rule's two FillingSolotion components are told to Increase toward their end values. While
 * the timer runs, each tube's material is blended every frame toward a target material by the
 * fraction of time elapsed. If the timer's quickTime changes, both filling speeds are rescaled by
 * the same ratio. The timer's endTime event stops the per-frame work.
 */
using System;
using Template;
using UnityEngine;

namespace ConditionsForLivingFungi309
{
    [Serializable]
    public class RuleTubes
    {
        public FillingSolotion fillingSolotionsBalloons;
        public float endValueBalloons;
        public FillingSolotion fillingSolotions;
        public float endValueSolotion;
        public Renderer renderer;
        public Material material;

    }
    public class TubesEvent : MonoBehaviour
    {
        #region Fields 

        public RuleTubes[] ruleTubes;
        /// <summary>
        /// Gates Update; it is set true by the timer start and false at timer end.
        /// </summary>
        bool startMix;

        /// <summary>
        /// The last quickTime seen, kept so ChangeSpeed can work out how much it changed.
        /// </summary>
        float speedTimer;

        #endregion

        #region UnityCallback 

        void Start()
        {
            speedTimer = Timer.instance.quickTime;
            Timer.instance.startTimer.AddListener(StartMix);
            Timer.instance.endTime.AddListener(() =>
            {
                startMix = false;
            });
        }

        void Update()
        {
            if (!startMix)
                return;

            ChangematerialColor();

            /// Speed Timer 
            if (speedTimer != Timer.instance.quickTime)
            {
                ChangeSpeed();
            }
        }

        #endregion

        #region Callback 

        void StartMix()
        {
            startMix = true;

            foreach (RuleTubes tb in ruleTubes)
            {
                tb.fillingSolotionsBalloons.Increase(tb.endValueBalloons);
                tb.fillingSolotions.Increase(tb.endValueSolotion);
            }
        }

        void ChangematerialColor()
        {
            foreach (RuleTubes tb in ruleTubes)
            {
                // The elapsed fraction of the timer: with time 10 and timeRemaining 4, lerp is
                // 0.6. The start material is the renderer's current one, so the blend compounds
                // frame after frame.
                float lerp = (Timer.instance.time - Timer.instance.timeRemaining) / Timer.instance.time;
                tb.renderer.material.Lerp(tb.renderer.material, tb.material, lerp);

                // Emission is switched on once past halfway and is not switched off here.
                if (lerp > 0.5f)
                    tb.renderer.material.EnableKeyword("_EMISSION");
            }
        }

        void ChangeSpeed()
        {
            // If quickTime goes from 1 to 2, the ratio is 2 and both filling speeds double. The
            // cache is then updated so the next change is measured from the new value.
            float ratio = Timer.instance.quickTime / speedTimer;
            speedTimer = Timer.instance.quickTime;
            foreach (RuleTubes tb in ruleTubes)
            {
                tb.fillingSolotionsBalloons.fillingSpeed *= ratio;
                tb.fillingSolotions.fillingSpeed *= ratio;
            }
        }
        #endregion
    }

}
