/*
 * Runs the growth sequence. On the first enable it blocks step switching, starts the calendar
 * countdown, and advances every plant one stage. Each disable advances the plants again and
 * re-enables switching. The calendar shows one image at a time and completes the current step when
 * it reaches image 14.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Competitive
{
    public class Effect : MonoBehaviour
    {
        public static Effect instance;

        public PlanetEffect[] planetEffects;

        public Image[] images;

        private bool playedCalender;
        private bool callOneTime;
        private bool displayed = false;
        private int lastIndex;

        /// <summary>
        /// callOneTime makes every later enable do nothing; only the first one starts the sequence.
        /// </summary>
        private void OnEnable()
        {
            if (!callOneTime)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder1();
                }
                StartEffect();
                callOneTime = true;
            }
        }
        private void Awake()
        {
            instance = this;
        }
        public void StartEffect()
        {
            if (!playedCalender)
            {
                StartCoroutine(CountDays());
            }
            PlayPlantEffect();
        }
        /// <summary>
        /// Seconds each calendar image after the first stays up.
        /// </summary>
        float waitTime = 5;
        IEnumerator CountDays()
        {
            playedCalender = true;
            images[0].enabled = true;
            yield return new WaitForSeconds(4);
            // With 15 or more images, image 0 shows for 4 seconds, images 1 to 13 show for 5
            // seconds each, and the step completes at 69 seconds. With 14 or fewer images the loop
            // ends without completing the step.
            for (int i = 1; i < images.Length; i++)
            {
                if (i == 14)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                    break;
                }
                if (i > 0)
                {
                    images[i - 1].enabled = false;
                }
                images[i].enabled = true;
                yield return new WaitForSeconds(waitTime);
            }

        }
        /// <summary>
        /// A disable also counts as a growth trigger, so every disable moves each plant one more
        /// stage.
        /// </summary>
        private void OnDisable()
        {
            displayed = true;
            PlayPlantEffect();
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
        }
        private void PlayPlantEffect()
        {
            int i = 0;

            if (displayed)
            {

                i = lastIndex;
            }
            // The loop always begins at the first effect and covers them all.
            i = 0;
            for (; i < planetEffects.Length; i++)
            {
                lastIndex = i;
                planetEffects[i].StartPlantEffect();
            }
        }
    }
}
