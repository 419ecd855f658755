/*
 * Plays a two-stage timed effect. PlayEffects starts a pause-aware coroutine that waits 0.5 s,
 * starts the steam and turns camera focus on, then waits a further 8 s, shows the zoom-out button
 * and releases the cap so it can be repositioned. Each stage keeps its remaining seconds in its
 * own field, so the pause and resume events from EventsManager can stop all coroutines and restart
 * Play without losing elapsed time. Clicking zoom-out turns focus off, completes step 8 and hides
 * the button again.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace CloudFormation_JO_250
{


    public class EnabledEffects : MonoBehaviour
    {
        public GameObject cap;
        public ParticleSystem steam;
        public Button zoomOut;

        float invincibleTimeLeft;
        private const float time = 0.5f;
        private const float time1 = 8f;
        /// <summary>
        /// These hold the remaining seconds of each stage and start at the 0.5 s and 8 s constants
        /// in Start.
        /// </summary>
        private float timeBeforPause;
        private float timeBeforPause1;
        /// <summary>
        /// This stays true while Play is interrupted by a pause, which tells PlayCortine to restart
        /// it.
        /// </summary>
        private bool cortineIsPlay;

        void Start()
        {
            zoomOut.onClick.AddListener(ZoomOutEvent);
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

            timeBeforPause = time;
            timeBeforPause1 = time1;
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;

        }
        public void PlayEffects()
        {
            // InteractionTools.ActiveAll is called before the timer starts.
            InteractionTools.instance.ActiveAll();
            StartCoroutine(Play());
        }

        private void PlayCortine()
        {
            if (cortineIsPlay)
                StartCoroutine(Play());
        }
        private void StopCortine()
        {
            StopAllCoroutines();
        }

        IEnumerator Play()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause = invincibleTimeLeft;

                    // The condition is always true inside the loop, so this wait serves as a
                    // one-frame step of the countdown.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0f);
                    // Subtract time since the last frame
                    invincibleTimeLeft -= Time.deltaTime;
                }
                steam.Play();
               
                FPSManager.instance.SetFocusCameraOn();
            }


            // The second stage begins only after the first has run out, so an uninterrupted run
            // takes about 8.5 s.
            if (timeBeforPause1 > 0)
            {
                invincibleTimeLeft = timeBeforPause1;
                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause1 = invincibleTimeLeft;

                    yield return new WaitUntil(() => invincibleTimeLeft != 0f);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                zoomOut.gameObject.SetActive(true);
                // Only entry 0 of the cap's fixObjectData is unfixed.
                cap.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                cap.GetComponent<RepostionObject>().activeRepostion = true;
            
            }
            cortineIsPlay = false;
        }
        void ZoomOutEvent()
        {
            FPSManager.instance.SetFocusCameraOff();
            // The completed step index, 8, is passed explicitly.
            StepsOrderTemplate.instance.SetStepCompleted(8);
            zoomOut.gameObject.SetActive(false);
        }
    }
}
