/*
 * Tracks the egg stage of the protein experiment. EggssFixed completes the step once every entry
 * in Eggs reports FixEggs, then starts an 8-second countdown coroutine. That countdown can be
 * paused and resumed through EventsManager's psuseExp and resumExp events, which are subscribed in
 * Start and removed in OnDestroy. The button handlers mark instructions complete, hide the egg
 * objects and enable step switching when an EventsManager exists.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

using Osmotic;
using Pippet;
using Template;

namespace DetectingOfProtein
{
    public class ExperimentManager : MonoBehaviour
    {
        public EggPepsinFixed[] Eggs;
        public EggPepsinFixed[] Pips;
        public GameObject[] EggObject;
        public int timeToChange;

        private bool isPlayed;
        private bool isDone;

        private float invincibleTimeLeft;
        /// <summary>
        /// The countdown length in seconds, and also the starting value of timeBeforPause.
        /// </summary>
        private const float time = 8f;
        private float timeBeforPause;
        private bool  cortineIsPlay;
        // Start is called before the first frame update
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

        public void EggssFixed()
        {
            int fixedEgg = 0;

            for (int a = 0; a < Eggs.Length; a++)
            {
                if (Eggs[a].FixEggs)
                {
                    fixedEgg++;
                    Debug.Log(Eggs[a].FixEggs + fixedEgg.ToString());
                }

                // This check sits inside the loop, but it can only be true on the last pass, when
                // all eggs counted as fixed; isDone keeps the completion from running twice.
                if (fixedEgg == Eggs.Length)
                {
                    if (!isDone)
                    {
                        Debug.Log("completed");
                        StepsOrderManager.instance.SetStepCompleted();
                        ChangeColor();
                        StartCoroutine(EnableEffect());
                        isDone = true;
                    }


                }


            }
        }

        public void ChangeColor()
        {

        }

        public void RobotMessage()
        {
            // isPlayed limits the alert to one showing per component.
            if (!isPlayed)
            {
                MessageRobot.instance.ShowTextMessageWithSize("AlertAddanotherChalk", false, 4f, MessageSize.Samll);
                isPlayed = true;
            }
        }

        public void ButtonEvent()
        {
            ListInstructionsManager.instance.SetComplete();

            foreach (GameObject egg in EggObject)
            {
                egg.SetActive(false);
            }

            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
        }

        void PlayCortine()
        {
            // StopAllCoroutines leaves cortineIsPlay true, because the end of EnableEffect is
            // never reached, so only a countdown that was cut off by a pause is restarted.
            if (cortineIsPlay)
            {
                StartCoroutine(EnableEffect());
            }
        }

        void StopCortine()
        {
            StopAllCoroutines();
        }

        IEnumerator EnableEffect()
        {
            cortineIsPlay = true;

            // timeBeforPause holds the remaining time, so a resume continues rather than starting
            // again. For example, a pause after 3 s restarts with about 5 s left of the 8.
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    // Each frame subtracts Time.deltaTime, and the loop ends once the remainder
                    // reaches zero or below.
                    invincibleTimeLeft -= Time.deltaTime;
                }
            }

            cortineIsPlay = false;
        }

        public void ZoomButtonEvent()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
        }
    }

}
