/*
 * Runs a 20 second countdown and then an 8 second one, logging each, and lets the experiment pause
 * and resume events interrupt it. Pause stops every coroutine on this component, and resume
 * restarts Test, which continues from the remaining times saved in timeBeforPause and
 * timeBeforPause1 rather than from the constants.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    public class CorotinePauseTemplate : MonoBehaviour
    {
        float invincibleTimeLeft;

        const float time = 20;
        const float time1 = 8;
        float timeBeforPause;
        float timeBeforPause1;

        /// <summary>
        /// for complete  cortine when 
        /// </summary>
        bool cortineIsPlay;



    
        void Start()
        {

            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

            timeBeforPause = time;
            timeBeforPause1 = time1;

            StartCoroutine(Test());
        }





        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }


        void PlayCortine()
        {
            // Resume restarts the sequence only if it was still running when paused; once Test
            // clears cortineIsPlay at its end, resume does nothing.
            if (cortineIsPlay)
            {

                StartCoroutine(Test());

            }
        }
        void StopCortine()
        {
            StopAllCoroutines();
        }
        IEnumerator Test()
        {

            cortineIsPlay = true;

            Debug.Log("timeBeforPause" + timeBeforPause);

            if (timeBeforPause > 0)
            {


                invincibleTimeLeft = timeBeforPause;

                while (invincibleTimeLeft > 0)
                {
                    // Saved before each wait, so when pause stops the coroutine a restart
                    // continues from this remaining time.
                    timeBeforPause = invincibleTimeLeft;

                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;

                }

            }

            Debug.Log("timeBeforPause1" + timeBeforPause1);


            if (timeBeforPause1 > 0)
            {

                invincibleTimeLeft = timeBeforPause1;

                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause1 = invincibleTimeLeft;

                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;

                }

            }
         
            cortineIsPlay = false;


            Debug.Log("End..............");
        }
    }
}
