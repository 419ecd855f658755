/*
 * Invokes each ElmentEvent's UnityEvent after that element's delay in seconds, running one
 * coroutine per requested index and keeping the time left and a playing flag for each index.
 * EventsManager's pause event stops every coroutine. Its resume event restarts each index still
 * flagged as playing, and that index counts down from the time saved before the pause instead of
 * the full delay.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{

    [Serializable]
    public class ElmentEvent
    {
        public UnityEvent doEvent;
        public float time;
    }
    public class DoAfter : MonoBehaviour
    {

        public ElmentEvent[] elmentEvent;
        public int currentIndex;
        public int CurrentIndex { get { return currentIndex; } set { currentIndex = value; } }
        /// <summary>
        /// Start sizes these three arrays to match elmentEvent, so no countdown can begin before
        /// Start has run.
        /// </summary>
        float[] invincibleTimeLeft;
        float[] timeBeforPause;
        bool[] cortineIsPlays;
        private void Start()
        {
            invincibleTimeLeft = new float[elmentEvent.Length];
            timeBeforPause = new float[elmentEvent.Length];
            cortineIsPlays = new bool[elmentEvent.Length];
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

        }

        /// <summary>
        /// Unsubscribes from the static events so a destroyed component is no longer called.
        /// </summary>
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        private void PlayCortine()
        {
            for (int i = 0; i < cortineIsPlays.Length; i++)
            {
                if (cortineIsPlays[i])
                {
                    StartCoroutine(DO(i));
                }
            }

        }

        private void StopCortine()
        {
            StopAllCoroutines();
        }

        public void DoEventAfter()
        {
            // Coroutines cannot start on an inactive GameObject, so the request is skipped while
            // the object is inactive.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(DO(CurrentIndex));
            }
        }
        public void DoEventAfter(int indx)
        {
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(DO(indx));
            }
        }
        IEnumerator DO(int index)
        {
            currentIndex = index;
            // Only a fresh start loads the full delay; a resumed run keeps the saved remainder.
            // Example: a 3-second delay paused after about 1 second resumes with about 2 seconds
            // left.
            if (!cortineIsPlays[index]) timeBeforPause[index] = elmentEvent[index].time;
            cortineIsPlays[index] = true;
            // A delay of zero or less skips the loop and invokes the event at once, within the
            // same call.
            if (timeBeforPause[index] > 0)
            {
                invincibleTimeLeft[index] = timeBeforPause[index];
                while (invincibleTimeLeft[index] > 0)
                {
                    // The remainder is saved before each wait so that, after StopAllCoroutines,
                    // the resume handler can continue from it.
                    timeBeforPause[index] = invincibleTimeLeft[index];
                    yield return new WaitUntil(() => ((invincibleTimeLeft[index] != 0)));
                    invincibleTimeLeft[index] -= Time.deltaTime;
                }
            }
            elmentEvent[index].doEvent.Invoke();
            cortineIsPlays[index] = false;
        }
    }
}
