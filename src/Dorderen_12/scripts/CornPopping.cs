/*
 * Pops a row of corns one by one in a coroutine that can be paused. Each corn gets +250 filling
 * and a colour tween. After 1 s its Popper plays, and 0.8 s later the next corn starts. End fires
 * after the last one. The static pause and resume events stop all coroutines and restart from the
 * stored index and countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

using Template;
namespace PopcornPressure_DORDEREN_12
{

    [System.Serializable]
    public class Corn
    {
        public SpatulaMixAnmation Popper;
        public FillingSolotion FillingSolotion;
        public Renderer renderer;
    }

    public class CornPopping : MonoBehaviour
    {
        public Corn[] Corn;
        public Color color;
        public float time;
        public UnityEvent End;
        int current;

        /// <summary>
        /// These are the per-corn wait lengths. With three corns the whole run takes about 3 × 1.8
        /// = 5.4 s.
        /// </summary>
        private float timeCor = 1f;
        private float timeCor1 = 0.8f;

        float invincibleTimeLeft;
        float timeBeforPause;
        float timeBeforPause1;

        bool cortineIsPlay;

        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
        }
        void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        /// <summary>
        /// Resume only restarts if a run was in progress. The flag is cleared only when End fires.
        /// </summary>
        void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(CompletePop());
            }
        }

        void StopCortine()
        {
            StopAllCoroutines();
        }
        void Update()
        {
        }

        /// <summary>
        /// The countdowns are reset before starting, so a fresh run always begins with the full 1 s
        /// and 0.8 s.
        /// </summary>
        public void PopCorns()
        {
            timeBeforPause = timeCor;
            timeBeforPause1 = timeCor1;
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            StartCoroutine(CompletePop());
        }

        public void Enable()
        {
            for (int i = 0; i < Corn.Length; i++)
            {
                Corn[i].Popper.enabled = true;
            }
        }

        IEnumerator CompletePop()
        {
            cortineIsPlay = true;
            // current is written at each pass, so after a pause the loop starts again at the same
            // corn. That corn's Increase and colour tween run again.
            for (int i = current; i < Corn.Length; i++)
            {
                current = i;
                Corn[i].FillingSolotion.Increase(250);
                Corn[i].renderer.material.DOColor(color, time);
               
                if (timeBeforPause > 0)
                {
                    invincibleTimeLeft = timeBeforPause;
                    while (invincibleTimeLeft > 0)
                    {
                        // The remaining time is saved before each yield, so a pause keeps the
                        // countdown as it was on the last pass.
                        timeBeforPause = invincibleTimeLeft;
                        yield return new WaitUntil(() => invincibleTimeLeft != 0);
                        invincibleTimeLeft -= Time.deltaTime;
                    }
                    
                    Corn[i].Popper.PlayMixAnimation();
                }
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
                // Both countdowns return to their full length before the next corn.
                timeBeforPause = timeCor;
                timeBeforPause1 = timeCor1;
            }
            End.Invoke();
            cortineIsPlay = false;

        }
    }
}
