/*
 * Runs the open-water step. OpenWater acts only on its first call. It sets the solution to
 * increase and the bottle to decrease, shows the seeds and water effect, plays sound and
 * animation, focuses the camera, marks the instruction complete and starts a 15-second countdown.
 * When the countdown ends the camera focus is released, a notice is shown and the step's objects
 * are hidden. Pausing stops the countdown, and resuming restarts it from the time left.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace FluidsInMotionProperties67
{
    public class OpenWaterStep : MonoBehaviour
    {
        public FillingSolotion solotion;
        public FillingSolotion solotionbottle;
        public GameObject seeds;
        public GameObject waterEffect;
        public float timeToBack;
        bool isEmptyWater;
        float invincibleTimeLeft;
        /// <summary>
        /// Countdown length in seconds; timeBeforPause starts here and carries the remaining time
        /// across pauses.
        /// </summary>
        const float time = 15f;
        float timeBeforPause;
        public int stepIndex;
        public ActiveCollectionOfItems activeCollectionOfItems;
        public PlayAnimator playAnimator;
        public CameraFucosOnObject onObject;
        public AudioSource audioSource;
        bool cortineIsPlay;
        void Start()
        {
            // Both static events are unsubscribed again in OnDestroy.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
        }
        void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }
        /// <summary>
        /// Restarts the countdown only if one was running when paused, since cortineIsPlay stays
        /// true until the countdown finishes.
        /// </summary>
        void PlayCortine()
        {
            if (cortineIsPlay)
                StartCoroutine(BackToMainCamera());
        }
        void StopCortine()
        {
            // Stops every coroutine on this object, not just the countdown.
            StopAllCoroutines();
        }

        public void OpenWater()
        {
            if (!isEmptyWater)
            {
                isEmptyWater = true;
                solotion.gameObject.SetActive(true);
                solotion.shouldIncrease = true;
                solotion.currentFill = 100;
                seeds.SetActive(true);
                waterEffect.SetActive(true);
                onObject.FocusOn(1);
                StartCoroutine(BackToMainCamera());
                ListInstructionsManager.instance.SetComplete();
                solotionbottle.shouldDecrease = true;
                solotionbottle.fullAmmountFill = 0;
                audioSource.Play();
                playAnimator.Play("Play");
            }
        }

        IEnumerator BackToMainCamera()
        {
            cortineIsPlay = true;
            // Resume example: pausing 6 s in leaves timeBeforPause near 9, so the restarted
            // countdown runs about 9 s more. The value is saved at the top of each pass, so it can
            // trail the true remainder by one frame's deltaTime.
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                onObject.FocusOff();
                MessageRobot.instance.ShowTextMessageWithShareDBWithSize("NotifyCanGoNext", false, 4f, MessageSize.Samll);
                seeds.SetActive(false);
                waterEffect.SetActive(false);
                solotionbottle.gameObject.SetActive(false);
                activeCollectionOfItems.Active(false);
                solotion.gameObject.SetActive(false);
                playAnimator.Stop("Play");
                audioSource.Stop();
                cortineIsPlay = false;
            }
        }


    }
}
