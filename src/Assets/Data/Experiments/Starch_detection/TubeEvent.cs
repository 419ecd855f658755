/*
 * Animates a test tube heated in the beaker. When the timer starts with the tube fixed, it plays
 * bubbles and slowly drains both liquids. Each frame while TimeToChange is set, it blends the
 * water and leaf materials by timer progress. When the timer ends, it frees the tube and puts out
 * the burner flame.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace Starch_detection
{
    public class TubeEvent : MonoBehaviour
    {
        public Timer timer;
        public Material waterMaterial;
        public Material leafMaterial;
        public Renderer leaf;
        public Renderer waterLiquid;
        public ParticleSystem bubbleEffect;
        public FillingSolotion beakerFill;
        public FillingSolotion tubeFill;
        public Material waterInitMaterial;
        public Material leafinitMaterial;

        public BunsenBurner bunsenBurner;
        RepostionObject repostion;
        /// <summary>
        /// Set from outside. It gates the material blend and EndTimer, and EndTimer clears it.
        /// </summary>
        public bool timeToChange;
        FixObjectV1 fixObject;
        public bool TimeToChange { get => timeToChange; set => timeToChange = value; }
        void Start()
        {
            repostion = GetComponent<RepostionObject>();
            fixObject = GetComponent<FixObjectV1>();
            timer.startTimer.AddListener(PipeEffect);
            timer.endTime.AddListener(EndTimer);
        }

        void Update()
        {
            if (!timer.timerIsRunning) return;
            if (timer.timerIsRunning && TimeToChange)
            {
                // The ratio of timeRemaining to time sets the blend: 0 gives the initial materials
                // and 1 the final ones. For example, 30 of 120 gives 0.25.
                float value = timer.timeRemaining / timer.time;
                // Renderer.material gives this renderer its own material instance, so the blend
                // leaves the shared material assets untouched.
                waterLiquid.material.Lerp(waterInitMaterial, waterMaterial, value);
                leaf.material.Lerp(leafinitMaterial, leafMaterial, value);
            }
        }

        public void PipeEffect()
        {
            print(timeToChange);
            // Both liquids drain at speed 0.02 until BeakerFillSpeedUp raises the speeds.
            if (timer.timerIsRunning && fixObject.fixObjectData[0].isFixed)
            {
                print("gggggggggggggg");
                bubbleEffect.Play();
                beakerFill.FillingSpeed = 0.02f;
                tubeFill.FillingSpeed = 0.02f;
                beakerFill.Decrease(100);
                tubeFill.Decrease(45);
            }
        }

        public void BeakerFillSpeedUp()
        {
            // Returns early for a tube that is inactive in the hierarchy; otherwise the speeds
            // change only if the tube is fixed.
            if (!gameObject.activeInHierarchy) return;
            if (fixObject.fixObjectData[0].isFixed)
            {
                beakerFill.FillingSpeed = 5;
                tubeFill.FillingSpeed = 15;
            }
        }

        public void EndTimer()
        {
            if (!timer.timerIsRunning && TimeToChange)
            {
                repostion.activeRepostion = true;
                bunsenBurner.fireFlame.SetActive(false);
                bunsenBurner.isFiring = false;
                TimeToChange = false;
            }
        }
    }
}
