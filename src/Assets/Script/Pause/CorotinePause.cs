using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// use this data to pause cortine
    /// </summary>
    [Serializable]
    public class CorotinePause
    {
        /// <summary>
        /// for call back 
        /// </summary>
        public delegate void VoidCallback();
        /// <summary>
        /// Called once the countdown reaches zero. It is replaced by the callback given to
        /// StartCorotinePause(VoidCallback) when that countdown finishes.
        /// </summary>
        public VoidCallback function;
        public float time;
 
        /// <summary>
        /// for call back 
        /// </summary>
        /// <param name="time">time to pause</param>
        /// <param name="function">function to invoke when end pause coroutine</param>
        public CorotinePause(float time,VoidCallback function)
        {

            this.time = time;
            this.function = function;
        }


        /// <summary>
        /// use class CorotinePause 
        /// </summary>
        /// <param name="time">time to pause</param>
        public CorotinePause(float time)
        {

            this.time = time;
           
        }
 
        [SerializeField] float invincibleTimeLeft;

        [SerializeField] float timeBeforPause;

        [SerializeField] bool cortineIsPlay;


        /// <summary>
        /// start liston on event resum Experment
        /// </summary>
        public void StartEvents ()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

        }

        /// <summary>
        /// on is destory
        /// </summary>
        public void OnDestroyEvents ()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;

        }

        /// <summary>
        /// call when  Paused  And complted Cortinet
        /// </summary>
        void PlayCortine()
        {
            // cortineIsPlay stays true after StopCortine, because the coroutine never reaches its
            // last line. A resume therefore restarts only a countdown that was cut off by a pause.
            if (cortineIsPlay)
            {

                EventsManager.instance.StartCoroutine(StartCorotinePause(function));

            }
        }

        /// <summary>
        /// call when Paused
        /// </summary>
        void StopCortine()
        {
            // This stops every coroutine running on EventsManager.instance, not only this
            // countdown.
            EventsManager.instance.StopAllCoroutines();
        }
        public void StartCorotinePause()
        {
            // The guard keeps a second countdown from starting while one is running or paused.
            if(!cortineIsPlay)
            {
                timeBeforPause = time;
                EventsManager.instance.StartCoroutine(StartCorotinePause(function));
            }
        }


        /// <summary>
        /// strat cortine to calculate time and invoke function 
        /// </summary>
        /// <param name="function"> function invoked when Complted Pause</param>
        /// <returns></returns>
        public IEnumerator StartCorotinePause(VoidCallback function)
        {

            cortineIsPlay = true;

            // Only StartCorotinePause() loads timeBeforPause from time. If it is zero or below,
            // the callback is skipped.
            if (timeBeforPause > 0)
            {


                invincibleTimeLeft = timeBeforPause;

                while (invincibleTimeLeft > 0)
                {
                    // The remaining time is saved every frame, so a restart after a pause
                    // continues from here instead of the full time.
                    timeBeforPause = invincibleTimeLeft;

                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    
                    // With Time.timeScale at 0, deltaTime is 0 and the countdown does not advance.
                    invincibleTimeLeft -= Time.deltaTime;

                }

                
                this.function = function;

                function();

            }

            cortineIsPlay = false;
        }
    }
}
