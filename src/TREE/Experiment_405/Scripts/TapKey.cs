/*
 * Runs the tap. A click picks fill settings from the current instruction step and starts the water
 * effects if the tap is not open. A coroutine waits until the beaker reaches the target fill, then
 * closes the tap, completes the instruction and re-enables step switching. Step switching stays
 * disabled from the click until that point. The currentFill field holds the target shared between
 * the step setup and the coroutine.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;
using DG.Tweening;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using UnityEngine.Video;
using UnityEngine;
namespace Water_energy
{
    public class TapKey : MonoBehaviour
    {
        public GameObject tapKey;
        public RotationEvent rotationEvent;
        public FillingSolotion waterBeaker;
        public AudioSource waterSound;
        public Vector3 tapKeyPoint;
        public Quaternion tapKeyRotate;
        public ParticleSystem tapWater;

        public UnityEvent onOpen,onClose;
         Vector3 init;

        public bool isOpen;
        public bool IsOpen { get => isOpen; set => isOpen = value; }
         public float currentFill;
        public float speed;
        Animator keyAnim;
        /// <summary>
        /// Stores the world Euler angles that the tap key is rotated back to on close.
        /// </summary>
        void Start()
        {
            init = this.transform.rotation.eulerAngles;
            keyAnim = GetComponent<Animator>();
        }

         void OnMouseDown()
        {
           if(EventsManager.instance){
                    EventsManager.instance.DisableSwitchStepsOrder();
                    }

            // Only steps 8 and 9 change the settings; on other steps the target keeps its previous
            // value.
            switch (ListInstructionsManager.instance.currentIndex)
            {
                case 8:
                    BeakerFillValuesStepEight();
                    break;
                case 9:
                    BeakerFillValuesStepNine();
                    break;
            }
            if (!IsOpen)
            {
                tapWater.Play();
                waterSound.Play();
                tapKey.GetComponent<Collider>().enabled = false;
                onOpen.Invoke();
            }
            StartCoroutine(CheckBeakerDone());
        }

        /// <summary>
        /// Step 8 is a small opening: target 30, rotation speed 40 degrees per second, and particle
        /// simulation at 0.2 speed. The MainModule copy forwards property writes to the particle
        /// system, so setting simulationSpeed on it takes effect.
        /// </summary>
        void BeakerFillValuesStepEight()
        {
            keyAnim.SetBool("Clicked", true);
                keyAnim.SetBool("OpenSmall", true);
                keyAnim.Play("TabKey");
                var main = tapWater.main;
                currentFill = 30;
                rotationEvent.speed = 40;
                waterBeaker.Increase(currentFill);
                main.simulationSpeed = 0.2f;

        }
         /// <summary>
         /// Step 9 is a full opening: target 100, rotation speed 95, beaker filling speed 6, and
         /// particle simulation at 0.5 speed.
         /// </summary>
         void BeakerFillValuesStepNine()
        {
               keyAnim.SetBool("Clicked", true);
                keyAnim.SetBool("OpenBig", true);
                keyAnim.Play("OpenTwice");
                var main = tapWater.main;
                currentFill = 100;
                rotationEvent.speed = 95;
                waterBeaker.fillingSpeed = 6;
                waterBeaker.Increase(currentFill);
                main.simulationSpeed = 0.5f;
        }

        IEnumerator CheckBeakerDone()
        {
            // Compares waterBeaker.currentFill, the beaker's own value, against this component's
            // currentFill target.
            yield return new WaitUntil(() => waterBeaker.currentFill >= currentFill);
            keyAnim.SetBool("Clicked", false);
            keyAnim.SetBool("OpenSmall", false);
            keyAnim.SetBool("OpenBig", false);
            waterSound.Stop();
            tapKey.transform.DORotate(init, 2f);
            onClose.Invoke();
            IsOpen = false;
            rotationEvent.RotateNow = false;
            yield return new WaitUntil(() => !IsOpen);
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext",false,4);
             if(EventsManager.instance){
                    EventsManager.instance.EnableSwitchStepsOrder();
                    }
        }

        public void StopWaterEffect()
        {
            tapWater.Stop();
        }
    }
}
