/*
 * Plays the filter-paper fold once when it is clicked. The first click enables the animator and,
 * if layer 0 is in the state named "filter paper", waits out that state's length as read at Start.
 * The wait counts down per frame and keeps step switching disabled; pause stops it and resume
 * restarts it from the saved remainder. When it ends, the animator is turned off and the step is
 * completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Template;

namespace EarthwormSaveItsLife_JO_334
{
    public class FilterAnimate : MonoBehaviour
    {
        /// <summary>
        /// Set by the first click whatever state the animator is in, so a click outside "filter
        /// paper" still blocks later clicks.
        /// </summary>
        private bool isFloded;

        private float invincibleTimeLeft;
        private float time;
        private float timeBeforPause;
        private bool cortineIsPlay;

        private void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

            // The wait's duration comes from the state current at Start, not at the click.
            time = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            timeBeforPause = time;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        private void OnMouseDown()
        {
            if (!isFloded)
            {
                isFloded = true;
                GetComponent<Animator>().enabled = true;
                if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("filter paper"))
                {
                    StartCoroutine(AnimateFilter());
                }
            }
        }

        private void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(AnimateFilter());
            }
        }

        private void StopCortine()
        {
            StopAllCoroutines();
        }

        private IEnumerator AnimateFilter()
        {
            cortineIsPlay = true;
            // A zero saved time skips the wait and also skips disabling the animator and
            // completing the step.
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;

                    if (EventsManager.instance)
                    {
                        EventsManager.instance.DisableSwitchStepsOrder();
                    }

                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;
                }
            

            GetComponent<Animator>().enabled = false;
            StepsOrderTemplate.instance.SetStepCompleted();
            }
            cortineIsPlay = false;
        }
    }
}
