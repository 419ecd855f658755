/*
 * Moves liquid between two FillingSolotion containers. Switch sets one to rise to 100 and the
 * other to drain to 0, then shows an effect object and hides it again after six seconds. Pausing
 * stops all coroutines and leaves cortineIsPlay true, so resuming restarts InActive with the
 * remaining time saved in timeBeforPause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace FluidsInMotionProperties67
{
    //encrease liquid from first piple and lower liquid from prople
    public class EmptySolotion : MonoBehaviour
    {
        public FillingSolotion fillingSolotion; // 0
        public FillingSolotion emptySolotion;   // 100
        public GameObject effect;
		public float timeToRemoveEffect;
		
		const float time = 6f;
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
                StartCoroutine(InActive());
            }
        }

        private void StopCortine()
        {
            StopAllCoroutines();
        }
        public void Switch()
		{
			// this active second piple liquid
            fillingSolotion.fullAmmountFill = 100f;
            fillingSolotion.shouldIncrease = true;
            // thsi value what goin to up second liquid container
            emptySolotion.fullAmmountFill = 0f;
            emptySolotion.shouldDecrease = true;
            effect.SetActive(true);
            StartCoroutine(InActive());
        }

        IEnumerator InActive()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0) {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0) {
                    timeBeforPause = invincibleTimeLeft;
                    // Inside the loop the remaining time is positive, so the WaitUntil yields for
                    // one frame and the loop then subtracts that frame's deltaTime.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // Only the effect is hidden here; the containers keep filling and draining on
                // their own flags.
                effect.SetActive(false);
            }
            cortineIsPlay = false;
        }
    }
}
