/*
 * Drives two thermometers from the shared timer. When the timer starts, both holder colliders are
 * enabled, both thermometers take the first rule's read speed and a small message appears.
 * StartTimer then goes through the rules in order. For each rule, it waits until timeRemaining /
 * 60 exceeds timeToShow, shows that rule's objects and gives both thermometers the next rule's
 * speed. Separately, each thermometer's onStart starts CheckThermo. On the check step, CheckThermo
 * completes the step after the second start, once both readings show their target degrees.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace HeatTemperatureJo279
{

    [System.Serializable]
    public class TextTimerRules
    {
        public GameObject[] text;
        public float speed;
        public int timeToShow;

    }
    public class EventTimerWithThermometet : MonoBehaviour
    {
        /// <summary>
        /// Message key passed to MessageRobot when the timer starts.
        /// </summary>
        [SerializeField] private string speed = "SpeedTimerText";
        public int firstCheckDegreeStep;
        public BoxCollider firstHolder;
        public BoxCollider secoundHolder;
        public Thermometer firstThermometer;
        public Thermometer SecoundThermometer;

        public float firstThermoDegree;
        public float secoundThermoDegree;


        public TextTimerRules[] rules;
        /// <summary>
        /// Index of the rule currently being waited on. It finishes equal to rules.Length.
        /// </summary>
        public int currntIndex;








        /// <summary>
        /// count reaches maxCount on the second onStart during the check step. The extra increment
        /// after completion takes it past 2, so later starts can't complete the step again.
        /// </summary>
        int maxCount = 2;
        int count;
        void Start()
        {
            Timer.instance.startTimer.AddListener(GoStartTimer);


            firstThermometer.onStart.AddListener(() =>
            {
                StartCoroutine(CheckThermo());
            });

            SecoundThermometer.onStart.AddListener(() =>
            {
                StartCoroutine(CheckThermo());
            });

        }

        public void GoStartTimer()
        {
            firstHolder.enabled = true;
            secoundHolder.enabled = true;

            // Both thermometers share the same speed for each rule.
            firstThermometer.tempReadSpeed = rules[currntIndex].speed;
            SecoundThermometer.tempReadSpeed = rules[currntIndex].speed;

            MessageRobot.instance.ShowTextMessageWithSize(speed, false, 2, MessageSize.Samll);

            StartCoroutine(StartTimer());


        }

        IEnumerator StartTimer()
        {
            // For example, with timeToShow 2, this waits until timeRemaining / 60 is greater than
            // 2.
            yield return new WaitUntil(() => rules[currntIndex].timeToShow < Timer.instance.timeRemaining / 60);
            foreach (var item in rules[currntIndex].text)
            {
                item.SetActive(true);
            }

            currntIndex++;

            // The chain stops after the last rule has shown its objects, and the last rule's speed
            // stays in effect.
            if (currntIndex < rules.Length)
            {

                firstThermometer.tempReadSpeed = rules[currntIndex].speed;
                SecoundThermometer.tempReadSpeed = rules[currntIndex].speed;

                StartCoroutine(StartTimer());
            }


        }


        IEnumerator CheckThermo()
        {
            // A start that happens on any other step doesn't change count.
            if (ListInstructionsManager.instance.currentIndex == firstCheckDegreeStep)
            {
                count++;
                if (count == maxCount)
                {

                    // The displayed text is compared with each target's ToString form, so a target
                    // of 40 matches the text "40" exactly and not "40.0".
                    yield return new WaitUntil(() => (firstThermometer.tempText.text == firstThermoDegree.ToString() &&
                    SecoundThermometer.tempText.text == secoundThermoDegree.ToString()));


                    StepsOrderTemplate.instance.SetStepCompleted(firstCheckDegreeStep);
                    count++;
                }

            }
        }










    }
}
