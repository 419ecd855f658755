/*
 * Plays a timed, pausable day-by-day growth sequence: one calendar image is shown per day while
 * plant and leaf blend shapes grow and soil pots change colour. The coroutine CountDays waits an
 * initial delay, then for each day changes pots on fixed days, grows every plant, swaps the
 * visible image and waits out the day. Pausing through EventsManager stops the coroutine, and
 * resuming restarts it from the saved remaining times and currentIndex. On days 10, 20 and 30 it
 * stops and unlocks a row of inputs. TableUI later calls ResetAll and advances index.
 */
using System.Collections;
using System.Collections.Generic;
using Rules;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace The_effect_of_light
{
    [System.Serializable]
    public class PotValues
    {
        public FillingSolotion[] plant;
        public float increaseValue;
        public TMP_InputField[] _InputField;
        public TMP_InputField[] _InputFieldEN;
    }

    [System.Serializable]
    public class PotRules
    {
        public PotValues[] increaseValue;
    }

    [System.Serializable]
    public class SteakRules
    {
        public FillingSolotion leafSteak;
        public float leafValue;
    }

    public class Effect : MonoBehaviour
    {
        public PotRules potFill;
        public Image[] images;
        public ChangeColorObject[] soilPot;
        public SteakRules[] steakRules;

        /// <summary>
        /// Full durations in seconds of three waits: before the first day, before unlocking the
        /// table on days 10, 20 and 30, and each day's length. The timeBeforPause copies hold the
        /// remaining part of each wait, so a resumed run continues it instead of starting over.
        /// </summary>
        private float time = 4f;
        private float time1 = 8f;
        private float time2 = 5f;
        public GameObject umbrella;
        private bool playedCalender;
        private bool callOneTime;

        /// <summary>
        /// Next day to run. It starts at 1 because StartEffect shows image 0. It is saved on each
        /// pass so a resumed CountDays continues at the same day.
        /// </summary>
        private int currentIndex = 1;
        /// <summary>
        /// Chooses which PotValues row of input fields gets unlocked and which TableUI row is
        /// checked. TableUI increments it after each accepted row.
        /// </summary>
        public int index;

        private bool OneTime;
        private bool OneTime1;

        float invincibleTimeLeft;
        private float timeBeforPause;
        private float timeBeforPause1;
        private float timeBeforPause2;
        private bool cortineIsPlay;
        /// <summary>
        /// Set once a day's growth has been applied. If the run is stopped during that day's wait,
        /// the next run jumps straight to EndOfDay so the growth is not applied twice.
        /// </summary>
        private bool endOfDayWait;

        private void Awake()
        {
            timeBeforPause = time;
            timeBeforPause1 = time1;
            timeBeforPause2 = time2;
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }
        private void OnEnable()
        {
            // Runs only on the first enable while the instructions are not complete. ResetAll
            // clears callOneTime only at instruction index 11 or 12, which allows another run.
            if (!callOneTime && !ListInstructionsManager.instance.Completed)
            {
                if (EventsManager.instance)
                    EventsManager.instance.DisableSwitchStepsOrder1();
                StartEffect();
                callOneTime = true;
            }
        }

        public void StartEffect()
        {
            if (!playedCalender)
            {
                print("ggggggggggggggg");
                playedCalender = true;
                if (!OneTime1)
                {
                    images[0].enabled = true;
                    OneTime1 = true;
                }

                print(timeBeforPause);
                StartCoroutine(CountDays());
            }
        }

        void PlayCortine()
        {
            // Restarts only if a run was in progress when it was paused. A sequence that has
            // finished or never started stays idle.
            if (cortineIsPlay)
            StartCoroutine(CountDays());
        }

        void StopCortine()
        {
            // StopAllCoroutines stops every coroutine on this component and leaves cortineIsPlay
            // true, so PlayCortine knows a run should resume.
            StopAllCoroutines();
        }
       
       
        IEnumerator CountDays()
        {
            cortineIsPlay = true;
            // Resumable wait: timeBeforPause is overwritten with the remaining time on each pass.
            // Example: with time 4 and a pause after 1.5 s, the resumed run waits about 2.5 s.
            // Once used up, the value stays at or below 0 and is never restored, so later runs
            // skip this delay.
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

            for (int i = currentIndex; i < images.Length; i++)
            {
                currentIndex = i;
                if (endOfDayWait)
                    goto EndOfDay;

                // Fixed pot days: pot 0 changes on days 1, 11 and 21, pot 1 on days 3, 13 and 23,
                // and pot 2 on days 4, 14 and 24. The pot 2 change also arms OneTime for the table
                // stop.
                if (i == 1 || i == 11 || i == 21)
                {
                    soilPot[0].ChangeColor();
                }

                if (i == 3 || i == 13 || i == 23)
                {
                    soilPot[1].ChangeColor();
                }

                if (i == 4 || i == 14 || i == 24)
                {
                    OneTime = true;
                    soilPot[2].ChangeColor();
                }

                // If pot 2 has changed since the last ResetAll, the run waits the time1 delay,
                // unlocks row index's inputs, shows the alert and leaves the loop. currentIndex
                // still points at this day; because ResetAll clears OneTime, the next run passes
                // this day and grows the plants as usual.
                if (i == 10 || i == 20 || i == 30)
                {
                    if (OneTime)
                    {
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

                        foreach (var item in potFill.increaseValue[index]._InputField)
                        {
                            item.interactable = true;
                        }

                        foreach (var item in potFill.increaseValue[index]._InputFieldEN)
                        {
                            item.interactable = true;
                        }

                        MessageRobot.instance.ShowTextMessageWithSize("TableAlert", false, 4f, MessageSize.Samll);
                        break;
                    }
                }

                // Hides the previous day's image before showing today's, so only one calendar
                // image is visible after each day.
                if (i > 0)
                {
                    images[i - 1].enabled = false;
                }

                for (int j = 0; j < potFill.increaseValue.Length; j++)
                {
                    foreach (var item in potFill.increaseValue[j].plant)
                    {
                        // Passes each plant's current weight plus its row's increaseValue to
                        // Increase. Example: weight 20 with increaseValue 5 passes 25.
                        item.Increase(item.fillSolotion.GetBlendShapeWeight(item.indexBlendshape) +
                                      potFill.increaseValue[j].increaseValue);
                    }
                }

                for (int k = 0; k < steakRules.Length; k++)
                {
                    // Leaf stems always read blend shape 0 rather than an indexBlendshape field.
                    steakRules[k].leafSteak.Increase(steakRules[k].leafSteak.fillSolotion.GetBlendShapeWeight(0) +
                                                     steakRules[k].leafValue);
                }

                images[i].enabled = true;
                // Set before the day's wait starts, so a pause during that wait resumes at
                // EndOfDay.
                endOfDayWait = true;
                EndOfDay:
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
                // The per-day waits are restored to their full length only after a day finishes,
                // so each new day gets the full time1 and time2.
                timeBeforPause1 = time1;
                timeBeforPause2 = time2;
                endOfDayWait = false;
            }

            // Also cleared after the table stop, so a resume event does nothing until StartEffect
            // runs again.
            cortineIsPlay = false;
        }

        bool displayed;

        private void OnDisable()
        {
            displayed = true;
        }

        /// <summary>
        /// Called by TableUI after a row is filled in. It completes the instruction and re-enables
        /// both kinds of step switching. StartEffect is re-armed only when the instruction index is
        /// 11 or 12. Clearing OneTime lets the next run pass the day it stopped on.
        /// </summary>
        public void ResetAll()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder1();
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
            if (ListInstructionsManager.instance.currentIndex == 11 ||
                ListInstructionsManager.instance.currentIndex == 12)
            {
                callOneTime = false;
                playedCalender = false;
            }
            OneTime = false;
        }
    }
}
