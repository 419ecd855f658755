/*
 * Runs the heating stage of the mixture experiment. The stage starts when the beaker is fixed over
 * a lit burner, or when the named object enters this trigger while the burner fires. It then opens
 * the timer panel, disables the burner and lighter colliders and starts the shared Timer. While
 * heating with less than timeStart remaining, Update starts the effects and fills once, then moves
 * the steam toward the origin and shortens bubble lifetime in step with the countdown. InActive
 * closes the stage, resets the beaker and burner, completes the step and switches to the second
 * camera. SpeedUpTime multiplies the timer and fill speeds together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Template;
using UnityEngine.Events;

namespace Mixtures
{
    public class BeakerOnFire : MonoBehaviour
    {
        public string otherName;
        public float speedPersent;
        public float timeStart;
        public Button speedTimer;
        public ParticleSystem steamEffect, bubblesEffect;
        public BunsenBurner bunsenBurner;
        public ToolTipWorld tip;
        public FillingSolotion rasebFill;
        public Beaker beakerFill;
        public GameObject bunsenBurne;
        public GameObject beaker,bunsenButton,lighter;
        public GameObject[] raseb;
        public UnityEvent show;
        /// <summary>
        /// The steam position and bubble lifetime captured in Awake are the start values that
        /// Update interpolates from.
        /// </summary>
        private Vector3 initSteam;
        /// <summary>
        /// MainModule is a struct, but writing its properties still changes the particle system.
        /// </summary>
        private ParticleSystem.MainModule mainModuleBubble;
        private float lifeTimeMultiplier;
        /// <summary>
        /// Set once PlayEffects has run, so the fills are started only once per component.
        /// </summary>
        bool isStart;
        private void Awake()
        {
            initSteam = steamEffect.transform.localPosition;
            mainModuleBubble = bubblesEffect.main;
            lifeTimeMultiplier = bubblesEffect.main.startLifetimeMultiplier;
            speedTimer.onClick.AddListener(SpeedUpTime);
            // Lighting the burner starts the timer only if this beaker is already fixed in place.
            bunsenBurner.onFire.AddListener(() =>
            {
                if (GetComponent<FixObject>().isFixed)
                {
                    StartTimer();
                }
            });
        }

        private void Update()
        {
            if (bunsenBurner.isFiring && Timer.instance.timerIsRunning
                 && Timer.instance.timeRemaining < timeStart)
            {

                if (!isStart)
                {
                    isStart = true;
                    PlayEffects();
                }
                // With timeStart 30 and 15 seconds left, InverseLerp gives 0.5. That puts the
                // steam halfway to the local origin and the bubble lifetime at half its start
                // value.
                float time = Mathf.InverseLerp(timeStart, 0, Timer.instance.timeRemaining);
                steamEffect.transform.localPosition = Vector3.Lerp(initSteam, Vector3.zero, time);
                mainModuleBubble.startLifetimeMultiplier = Mathf.Lerp(lifeTimeMultiplier, 0, time);

            }
        }
        private void OnTriggerEnter(Collider other)
        {
            // Names must match exactly, and the burner must already be firing.
            if (other.name.Equals(otherName) && bunsenBurner.isFiring)
            {
                StartTimer();
                tip.activeTip = false;
                show.Invoke();
            }
        }
        private void StartTimer()
        {
            UIReferncePanels.instance.timerPanel.SetActive(true);
            // With these colliders disabled, the burner and lighter cannot be used while the timer
            // runs.
            bunsenButton.GetComponent<Collider>().enabled = false;
            lighter.GetComponent<Collider>().enabled = false;
            Timer.instance.StartTimer();
        }
        public void PlayEffects()
        {
            steamEffect.gameObject.SetActive(true);
            bubblesEffect.gameObject.SetActive(true);
            // The beaker's solution drains at speed 0.25 while rasebFill rises to 100.
            beakerFill.GetComponent<FillingSolotion>().fillingSpeed = 0.25f;
            beakerFill.GetComponent<FillingSolotion>().shouldDecrease = true;
            beakerFill.Empty(0);
            rasebFill.Increase(100);

        }

        /// <summary>
        /// Hides the timer and frees the beaker, then puts out the burner and updates highlights.
        /// It then completes the step, starts the delayed camera switch and shows the end result.
        /// </summary>
        public void InActive()
        {
            UIReferncePanels.instance.timerPanel.SetActive(false);
            beaker.GetComponent<RepostionObject>().enabled = true;
            beaker.GetComponent<FixObject>().isFixed = false;
            bunsenBurner.isFiring = false;
            bunsenBurner.fireFlame.SetActive(false);
            GetComponent<HighlightObject>().SetObjectActive();
            GetComponent<HighlightObject>().IndexI = 0;
            GetComponent<HighlightObject>().IndexJ = 0;
            GetComponent<HighlightObject>().IndexJ = 1;
            StepsOrderTemplate.instance.SetStepCompleted();
            bunsenBurne.GetComponent<HighlightObject>().activeRules[1].objectStatus[0].isActive = false;
            bunsenBurne.GetComponent<HighlightObject>().IndexJ = 0;
            steamEffect.gameObject.SetActive(false);
            steamEffect.gameObject.SetActive(false);
            // The camera switches one second after the rest, through the coroutine.
            StartCoroutine(ActiveLens());
            OnEndTimer();

        }

        IEnumerator ActiveLens()
        {
           yield return new WaitForSeconds(1);
            CameraLenseManager.instance.ShowSeconedCam();
        }
        void OnEndTimer()
        {
            // Shows every object in raseb and hides the beaker's solution.
            foreach (GameObject item in raseb)
            {
                item.SetActive(true);
            }
            beakerFill.GetComponent<FillingSolotion>().fillSolotion.gameObject.SetActive(false);
            bunsenBurner.StopSound(true);
        }

        /// <summary>
        /// With speedPersent 2, each click doubles the timer speed and both fill speeds, so two
        /// clicks make them four times faster. Nothing here resets them.
        /// </summary>
        public void SpeedUpTime()
        {
            Timer.instance.quickTime *= speedPersent;
            beakerFill.GetComponent<FillingSolotion>().fillingSpeed *= speedPersent;
            rasebFill.fillingSpeed *= speedPersent;
        }
    }
}
