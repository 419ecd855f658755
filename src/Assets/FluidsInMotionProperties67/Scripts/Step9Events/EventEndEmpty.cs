/*
 * Waits for two keys to be reported open. It then runs a five-second countdown that can be paused
 * and resumed through EventsManager's pause and resume events. When the countdown ends, it
 * completes stepIndex and re-enables step switching.
 */
using System.Collections;
using UnityEngine;
using Template;

namespace FluidsInMotionProperties67
{
    // this script ceck if two keays is open and next the go next step
    public class EventEndEmpty : MonoBehaviour
    {
        public float timeWait;
        public int stepIndex;
        public bool[] keayseOpend;
		const float time = 5f;
		
		float invincibleTimeLeft;
       
        float timeBeforPause;
        bool cortineIsPlay;
        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
           
            // Start replaces the array with two false entries, dropping any inspector values.
            keayseOpend = new bool[2];
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        private void PlayCortine()
        {
            if (cortineIsPlay) {
                StartCoroutine(CompleteStep());
            }
        }

        private void StopCortine()
        {
            StopAllCoroutines();
        }

		// ceck if keays true
        public void SetKetOpend(int index)
        {
            // Only indices 0 and 1 are valid; anything else throws IndexOutOfRangeException.
            // Reporting the same key twice changes nothing until the other key is open.
            keayseOpend[index] = true;
            if (keayseOpend[0]
                && keayseOpend[1]) {
                Next();
            }
        }
        public void Next()
        {
            StartCoroutine(CompleteStep());
        }

        IEnumerator CompleteStep()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0) {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0) {
                    // timeBeforPause is refreshed every frame, so a pause keeps the remaining
                    // time. For example, if stopped after 3 s, the resumed run waits about 2 s.
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // SetStepCompleted(int) ignores the call unless stepIndex is the current
                // instruction.
                StepsOrderManager.instance.SetStepCompleted(stepIndex);
                if (EventsManager.instance) {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
            cortineIsPlay = false;
        }
    }
}
