/*
 * Drives a timed, image-by-image evaporation animation for water containers and shows input fields
 * after each round. StartEffect starts the CountDays coroutine, which lowers each configured
 * FillingSolotion by the current Rule and waits. It then steps through the images array and stops
 * at the next even image, invoking that rule's done event. Pause and resume events stop and
 * restart the coroutine, which continues from currentIndex and the saved remaining wait times.
 * CheckReturn moves index to the next Rule on every second call and restarts the effect, while
 * ActiveInputField and CheckEnable show the current rule's input fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using Template;

namespace EvaporationOfFreshWaterAndSaltWater282
{
    /// <summary>
    /// value is passed to Decrease at the start of a round and to Increase by the
    /// HandleWaterIncrease methods. speedEmpty becomes the containers' fill speed after an
    /// increase.
    /// </summary>
    [System.Serializable]
    public class WaterRule
    {
        public float value;
        public FillingSolotion water;
        public float speedEmpty;

    }
    [System.Serializable]
    public class BeakerCylinder
    {
        public FillingSolotion beaker;
        public FillingSolotion cylinder;
    }
    /// <summary>
    /// One Rule per round, selected by index. isEnable and isDone decide whether CheckEnable shows
    /// its input fields again on a step change.
    /// </summary>
    [System.Serializable]
    public class Rule
    {
        public float speed;
        public WaterRule[] waterRule;
        public TMP_InputField[] inputField;
        public TMP_InputField[] inputFieldEN;
        public UnityEngine.Events.UnityEvent done;
        public int stepIndex;
        public bool isEnable;
        public bool isDone;
    }
    public class Effect : MonoBehaviour
    {

        public BeakerCylinder[] fillingSolotions;
        public Rule[] rulesFill;
        public Image[] images;
        public float time;
        /// <summary>
        /// playedCalender guards StartEffect so the coroutine starts only once until ResetAll
        /// clears it.
        /// </summary>
        private bool playedCalender = false;

        bool callOneTime;

        bool OneTime1;
        private float invincibleTimeLeft;

        /// <summary>
        /// The three pause values hold the remaining seconds of each wait in CountDays, so a
        /// coroutine restarted after a pause continues the interrupted wait instead of starting it
        /// over.
        /// </summary>
        float timeBeforPause = 0;
        float timeBeforPause1 = 0;
        float timeBeforPause2 = 0;
        private bool cortineIsPlay;
        int currentIndex;

        int index = 0;
        int counter = 0;
        int counterBack = 0;
        void Awake()
        {
            timeBeforPause = time;
            timeBeforPause1 = time;
            timeBeforPause2 = time;

            // These static event subscriptions are removed in OnDestroy so a destroyed instance is
            // no longer called.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            EventsManager.nextStep += CheckEnable;

        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
            EventsManager.nextStep -= CheckEnable;

        }


        private void OnEnable()
        {
            // callOneTime limits OnEnable to a single StartEffect call until ResetAll clears it.
            if (!callOneTime)
            {
                StartEffect();
                callOneTime = true;
            }

        }
        public void StartEffect()
        {
            if (!playedCalender)
            {
                // Step switching is disabled while the animation runs and enabled again at the end
                // of CountDays.
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder1();
                }
                playedCalender = true;
                if (!OneTime1)
                {
                    images[0].enabled = true;
                    OneTime1 = true;
                }
                StartCoroutine(CountDays());
            }

        }

        void PlayCortine()
        {
            // StopAllCoroutines leaves cortineIsPlay true, so only an interrupted run is restarted
            // here. A restart also repeats the Decrease calls at the top of CountDays.
            if (cortineIsPlay)
                StartCoroutine(CountDays());
        }

        void StopCortine()
        {
            StopAllCoroutines();
        }


        IEnumerator CountDays()
        {
            cortineIsPlay = true;

            foreach (var item in rulesFill[index].waterRule)
            {
                item.water.Decrease(item.value);
                item.water.fillingSpeed = rulesFill[index].speed;
            }

            // The first wait, of timeBeforPause, runs before the images change. Each pass copies
            // the remainder back so a pause keeps it.
            if (timeBeforPause > 0)
            {

                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;

                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;

                }

            }

            // Worked example starting at currentIndex 0: image 0 shows, then image 1 replaces it,
            // then image 2 replaces image 1. Because 2 is even, image 2 runs the timeBeforPause1
            // wait, sets currentIndex to 3, invokes done and ends the loop. The next round starts
            // at 3 and stops at 4, so every later round shows two images.
            for (int i = currentIndex; i < images.Length; i++)
            {
                currentIndex = i + 1;
                images[i].enabled = true;
                if (i > 0)
                {
                    images[i - 1].enabled = false;
                    if (i % 2 == 0)
                    {
                        // While this wait runs, currentIndex points at i, so a restart shows the
                        // same image again and finishes the rest of the wait.
                        currentIndex = i;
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

                        currentIndex = i + 1;
                        rulesFill[index].done.Invoke();

                        break;
                    }
                }
                if (timeBeforPause2 > 0)
                {
                    invincibleTimeLeft = timeBeforPause2;
                    while (invincibleTimeLeft > 0)
                    {
                        timeBeforPause2 = invincibleTimeLeft;

                        yield return new WaitUntil(() => invincibleTimeLeft != 0);
                        invincibleTimeLeft -= Time.deltaTime;

                    }

                }
                // Both per-image waits go back to the full time after each image that did not end
                // the round.
                timeBeforPause1 = time;
                timeBeforPause2 = time;
            }

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
            cortineIsPlay = false;
        }


        void CheckEnable()
        {
            foreach (var item in rulesFill)
            {
                // Runs on every nextStep event. A rule's fields stay visible on its own step, and
                // on any step once the rule is done, provided ActiveInputField has enabled them.
                if (item.stepIndex == ListInstructionsManager.instance.currentIndex || item.isDone)
                {
                    if (item.isEnable)
                    {
                        foreach (var item1 in item.inputField)
                        {
                            item1.gameObject.SetActive(true);
                        }
                        foreach (var item1 in item.inputFieldEN)
                        {
                            item1.gameObject.SetActive(true);
                        }
                    }

                }
            }
        }

        public void ActiveInputField()
        {
            counter++;

            // Fields appear only on even calls, so the first call of each pair does nothing.
            if (counter % 2 == 0)
            {
                rulesFill[index].isEnable = true;
                foreach (var item in rulesFill[index].inputField)
                {
                    item.gameObject.SetActive(true);
                }
                foreach (var item in rulesFill[index].inputFieldEN)
                {
                    item.gameObject.SetActive(true);
                }
            }
        }
        public void CheckReturn()
        {
            counterBack++;
            // Only the second call completes the step. Every even call moves to the next Rule,
            // resets the start guards and starts a new round; for example, calls 2 and 4 start
            // rounds with index 1 and 2.
            if (counterBack == 2)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
            if (counterBack % 2 == 0)
            {
                index++;
                ResetAll();

                StartEffect();
            }
        }

        public void DoneInputField()
        {
            rulesFill[index].isDone = true;
        }
        public void HandleWaterIncrease1(FillingSolotion fillingSolotion)
        {
            // Raises the given solution by the first WaterRule's value, then sets both containers
            // of fillingSolotions[0] to that rule's speedEmpty.
            fillingSolotion.Increase(rulesFill[index].waterRule[0].value);
            SetSpeedEmpty(0);
        }
        public void HandleWaterIncrease2(FillingSolotion fillingSolotion)
        {
            fillingSolotion.Increase(rulesFill[index].waterRule[1].value);
            SetSpeedEmpty(1);
        }
        /// <summary>
        /// indexFilling selects both the BeakerCylinder pair and the WaterRule, so the two arrays
        /// must line up.
        /// </summary>
        void SetSpeedEmpty(int indexFilling)
        {
            fillingSolotions[indexFilling].beaker
                .fillingSpeed = rulesFill[index].waterRule[indexFilling].speedEmpty;
            fillingSolotions[indexFilling].cylinder
                .fillingSpeed = rulesFill[index].waterRule[indexFilling].speedEmpty;
        }
        /// <summary>
        /// index, currentIndex and the counters are left alone, so the next round continues the
        /// image sequence. Only the start guards and the two per-image waits are reset.
        /// </summary>
        public void ResetAll()
        {
            callOneTime = false;
            playedCalender = false;

            timeBeforPause1 = time;
            timeBeforPause2 = time;
        }
    }
}
