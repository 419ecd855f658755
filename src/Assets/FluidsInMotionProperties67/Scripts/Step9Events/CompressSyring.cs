/*
 * Handles pressing two syringes once both are fixed in place. Each press flags Step9Events, and
 * Syringe2 also empties its syringe. Once both are pressed, a 3.5-second countdown runs before the
 * camera focus is released and the step completes. The countdown follows EventsManager's pause and
 * resume events: pausing stops the coroutine while cortineIsPlay stays true, and resuming restarts
 * it from the time saved in timeBeforPause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using UnityEngine.Events;
namespace FluidsInMotionProperties67
{
    //this script empty compression syring and active liquid move in air path

    public class CompressSyring : MonoBehaviour
    {
        public SimpleSyringe.Syringe syringe;
        public float compressValue;
        public float blendValue;
        public int stepIndex;
        public CameraFucosOnObject onObject;
		const float time = 3.5f;

        /// <summary>
        /// invincibleTimeLeft counts down inside Next, while timeBeforPause keeps the remaining
        /// time across a pause.
        /// </summary>
        float invincibleTimeLeft;
        float timeBeforPause;
        bool cortineIsPlay;
        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        private void PlayCortine()
        {
            if (cortineIsPlay) {
                StartCoroutine(Next());
            }
        }

        private void StopCortine()
        {
            StopAllCoroutines();
        }

        public void Syringe1()
        {
            if (Step9Events.instance.isFixed1 && Step9Events.instance.isFixed2) {
                GetComponent<Collider>().enabled = false;
                Step9Events.instance.pressSyringe1 = true;
                GoNext();
            }
        }
        public void Syringe2()
        {
            if (Step9Events.instance.isFixed1 && Step9Events.instance.isFixed2) {
                Step9Events.instance.pressSyringe2 = true;
                syringe.Empyt(blendValue, compressValue);
                GetComponent<Collider>().enabled = false;
                GoNext();
            }
        }
        /// <summary>
        /// Called by both syringe handlers, so whichever press comes second starts the countdown.
        /// </summary>
        public void GoNext()
        {
            if (Step9Events.instance.pressSyringe2
                && Step9Events.instance.pressSyringe1) {
                StartCoroutine(Next());
            }
        }
        IEnumerator Next()
        {
            cortineIsPlay = true;
            if(timeBeforPause > 0) {
                invincibleTimeLeft = timeBeforPause;
                // Each frame saves the remaining time before subtracting deltaTime, and the
                // WaitUntil condition holds inside the loop, so each pass yields one frame. For
                // example, if paused after 1.2 s, timeBeforPause is about 2.3 and the resumed run
                // waits only that long.
                while (invincibleTimeLeft > 0) {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
				// return back camera focus on object
                onObject.FocusOff();
                StepsOrderManager.instance.SetStepCompleted(stepIndex);
            }
            cortineIsPlay = false;
        }
        [ContextMenu("Test")]
        public void Test()
        {
            syringe.Empyt(blendValue, compressValue);
        }
    }
}
