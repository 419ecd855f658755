/*
 * Runs a timed water flow for one funnel at step stepIndex. EnableTimer shows the timer panel and
 * starts a countdown of the given length. EnableSeconedTimer then waits for that countdown, starts
 * the water and sound, and waits timeToWait seconds. Next it restarts the timer with
 * updateTimerMin, starts filling the flask, and raises the emission rate at timeToChange. At
 * updateTimerMin it stops the water, writes the times and completes the instruction. During the
 * first countdown, Update blends the sand material.
 */
using Liquid;
using System;
using System.Collections;
using Template;
using TMPro;
using UnityEngine;

namespace Porosity_and_permeability_modeling
{
    public class FunnelEffects : MonoBehaviour
    {
        public TextMeshProUGUI[] timeText;

        public TextMeshProUGUI[] timeTextEN;

        public GameObject startText;

        public GameObject endText;

        public Timer timer;

        public Renderer sandMesh;

        public Material initSandMat;

        public Material updateSandMat;

        public ParticleSystem waterEffect;

        public FillEmptyLiquid fillFlask;

        public int stepIndex;

        public int timeToWait;

        public float speedFill;

        public float fillEndValue;

        public int updateTimerMin;

        public int timeToChange;

        public int min;

        public int seconeds;

        public bool changeMaterial;

        public bool fillWaterInFlask;

        public bool enableEffects;


        /// <summary>
        /// Set after the second timer start, so any later EnableTimer call is ignored.
        /// </summary>
        private bool callTwice;

        AudioSource effectSound;
        public bool ChangeMaterial { get => changeMaterial; set => changeMaterial = value; }
        public bool CallTwice { get => callTwice; set => callTwice = value; }
        // Start is called before the first frame update
        void Start()
        {
            effectSound = GetComponent<AudioSource>();
        }

        private void Update()
        {
            if (!timer.timerIsRunning)
            {
                return;
            }

            if (timer.timerIsRunning && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                if (ChangeMaterial)
                {
                    // Example: with time 20 and timeRemaining 5, value is 0.25, so the material
                    // sits a quarter of the way from initSandMat to updateSandMat.
                    float value = timer.timeRemaining / timer.time;

                    sandMesh.material.Lerp(initSandMat, updateSandMat, value);
                }
            }
        }
        public void EnableTimer(float time)
        {
            if (!CallTwice)
            {

                UIReferncePanels.instance.timerPanel.SetActive(true);

                startText.SetActive(true);
                endText.SetActive(false);

                timer.time = time;
                timer.quickTime = 1;
                timer.StartTimer();

                StartCoroutine(EnableSeconedTimer());
            }
        }

        IEnumerator EnableSeconedTimer()
        {
            // Waits until timer.timeRemaining reaches timer.time while enableEffects is still
            // false.
            yield return new WaitUntil(() =>
                timer.timeRemaining >= timer.time && !enableEffects);

            // Formats minute 0 and the timer length, so a time of 30 shows "00:30".
            timeText[0].text = String.Format("{0:00}:{1:00}", 0, timer.time);
            timeTextEN[0].text = String.Format("{0:00}:{1:00}", 0, timer.time);


            waterEffect.Play();
            effectSound.Play();

            // Clearing this stops the sand blend in Update for the rest of the run.
            ChangeMaterial = false;




            yield return new WaitForSeconds(timeToWait);

            // CallTwice is still false here, so this call restarts the timer and also starts
            // another EnableSeconedTimer, whose wait additionally requires enableEffects to be
            // false; enableEffects is set true a few lines below.
            EnableTimer(updateTimerMin);

            CallTwice = true;

            startText.SetActive(false);

            endText.SetActive(true);

            enableEffects = true;

            if (fillFlask)
            {
                // The flask fill speed starts at 0.04; SpeedUpThroughTime later replaces it with
                // speedFill.
                fillFlask.speed = 0.04f;

                fillFlask.StartFill(fillEndValue);
            }

            fillWaterInFlask = true;


            yield return new WaitUntil(() =>

              timer.timeRemaining >= timeToChange);

            // From this point the water emits at a fixed 10 particles per second.
            UpdateParticle();
            yield return new WaitUntil(() =>

           timer.timeRemaining >= updateTimerMin);

            waterEffect.Stop();
            effectSound.Stop();


            timeText[1].text = String.Format("{0:00}:{1:00}", min, seconeds);
            timeTextEN[1].text = String.Format("{0:00}:{1:00}", min, seconeds);


            ListInstructionsManager.instance.SetComplete();

            // Step-specific messages: steps 7 and 9 announce that the user can go on, and step 11
            // shows the soil alert.
            if (stepIndex == 7 || stepIndex == 9)
            {
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);

            }

            if (stepIndex == 11)
            {
                MessageRobot.instance.ShowTextMessageWithSize("AlertSoil", false, 4, MessageSize.Samll);

            }

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }

        void UpdateParticle()
        {
            ParticleSystem.EmissionModule em = waterEffect.emission;
            ParticleSystem.MinMaxCurve curve = 10f;

            em.rateOverTime = curve;
        }
        public void SpeedUpThroughTime()
        {
            // Acts only at this funnel's step and after the flask has begun filling; it sets the
            // particle simulation speed to 0.5 and the flask speed to speedFill.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && fillWaterInFlask)
            {
                ParticleSystem.MainModule particleSystem = waterEffect.main;
                particleSystem.simulationSpeed = 0.5f;
                fillFlask.speed = speedFill;
            }
        }


    }
}
