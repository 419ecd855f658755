/*
 * Watches where the bread toasts and bags are placed. When every toast, or every bag, is fixed, it
 * enables step switching and completes a step. After the bags, a 2.5-second countdown makes the
 * after-days buttons clickable. Pausing stops the countdown, and resuming restarts it with the
 * time left, kept in timeBeforPause.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace temperature_growth_bread
{
    public class ExperimentManager : MonoBehaviour
    {
        public FixObjectV1[] fixObjectV1s;
        public FixObjectV1[] bags;
        public ToastChanges toastChanges;
        float invincibleTimeLeft;
        const float time = 2.5f;
        float timeBeforPause;
        /// <summary>
        /// Stays true if a pause stops EnabledButtons, so PlayCortine knows it must restart it.
        /// </summary>
        bool cortineIsPlay = false;

        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
        }

        void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }
        void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(EnabledButtons());
            }
        }
        void StopCortine()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Counts toasts whose first fix slot is set. Only the last pass, with all set, reaches the
        /// array length; then step switching is enabled and step 4 completed. For example, 3 of 3
        /// fires at i = 2, and an empty array fires nothing.
        /// </summary>
        public void AllToastFixed()
        {
            int index = 0;
            for (int i = 0; i < fixObjectV1s.Length; i++)
            {
                if (fixObjectV1s[i].fixObjectData[0].isFixed)
                {
                    index++;
                }

                if (index == fixObjectV1s.Length)
                {
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                    StepsOrderTemplate.instance.SetStepCompleted(4);
                }
            }
        }

        public void AllBagsFixed()
        {
            if (ListInstructionsManager.instance.currentIndex == 9 || ListInstructionsManager.instance.currentIndex == 10) // 2 different step place bag in drawer
            {
                int index = 0;
                // Same counting as AllToastFixed, here over the bags.
                for (int i = 0; i < bags.Length; i++)
                {
                    if (bags[i].fixObjectData[0].isFixed)
                    {
                        index++;
                    }

                    if (index == bags.Length)
                    {
                        if (EventsManager.instance)
                        {
                            EventsManager.instance.EnableSwitchStepsOrder();
                        }
                        StepsOrderTemplate.instance.SetStepCompleted();
                        StartCoroutine(EnabledButtons());
                    }
                }
            }
        }

        /// <summary>
        /// Waits timeBeforPause seconds, frame by frame, then enables both language versions of the
        /// after-days button. For example, if paused 1 s in, about 1.5 s is kept and a resumed run
        /// waits that long.
        /// </summary>
        IEnumerator EnabledButtons()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                toastChanges.afterDays.interactable = true;
                toastChanges.afterDaysEN.interactable = true;
            }
            cortineIsPlay = false;
        }
    }
}
