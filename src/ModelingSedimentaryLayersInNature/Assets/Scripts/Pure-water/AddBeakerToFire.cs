/*
 * Heats a beaker on the Bunsen burner and drives the timed evaporation. OnFixBeaker starts the
 * timer and the effect coroutine only when the burner is firing. The coroutine plays steam once
 * timer.timeRemaining exceeds 120, calls Decrease(0) on the beaker above 180, then shows residue
 * for the current step. The timer's endTime event calls InActive, which releases the beaker,
 * resets the gas button and burner, and raises onComplete. OnCompleteAll later hides the residue
 * and resets its colour.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace PureWater
{
    public class AddBeakerToFire : MonoBehaviour
    {
        public Timer timer;
        public Renderer[] raseb;
        public Color color;
        public Color initColor;
        public BunsenBurner bunsenBurner;
        public Button3D gazButton;
        public ParticleSystem steamEffect;
        public Button zoomButton;
 
        BlockDragObjects blockDrag;

        FillingSolotion beakerFill;
        DragGameObject dragGame;
        ObjectHight objectHight;
        RepostionObject repostionObject;
        FixObjectV1 fixObject;

        public UnityEvent onComplete;

        void Awake()
        {
            fixObject = GetComponent<FixObjectV1>();
            blockDrag = GetComponent<BlockDragObjects>();
            beakerFill = GetComponent<FillingSolotion>();
            dragGame = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            objectHight = GetComponent<ObjectHight>();
            timer.endTime.AddListener(InActive);
        }

        public void OnFixBeaker()
        {
            if (bunsenBurner.isFiring)
            {
                zoomButton.interactable = true;
                UIReferncePanels.instance.timerPanel.SetActive(true);            
                beakerFill.fillingSpeed = 0.5f;
                timer.StartTimer();
                StartCoroutine(PlayEffects());        
            }          
        }

        public void OnTimeSpeedUp()
        {
            // This raises the drain speed from the 0.5 set in OnFixBeaker to 2. InActive resets
            // timer.quickTime but leaves this speed as it is.
            beakerFill.fillingSpeed = 2;
        }
        IEnumerator PlayEffects()
        {
            yield return new WaitUntil(() => timer.timeRemaining > 120);
            steamEffect.Play();
            yield return new WaitUntil(() => timer.timeRemaining > 180);
            beakerFill.Decrease(0);
            int currentIndex = ListInstructionsManager.instance.currentIndex;
            // Step 4 shows and tints every residue renderer, and step 8 only the first. Any other
            // step shows none.
            switch (currentIndex)
            {
                case 4:
                    foreach (var r in raseb)
                    {
                        r.gameObject.SetActive(true);
                        r.material.DOColor(color, 15);
                    }
                    break;
                case 8:
                    raseb[0].gameObject.SetActive(true);
                    raseb[0].material.DOColor(color, 15);
                    break;
            }
        }

        public void InActive()
        {
            repostionObject.activeRepostion = true;
            dragGame.blockDrag = true;
            objectHight.enabled = false;
            fixObject.fixObjectData[0].isFixed = false;
            gazButton.isClicked = false;
            bunsenBurner.SwitchGaz();
            timer.quickTime = 1;
            zoomButton.interactable = false;
            onComplete.Invoke();
        }

        public void OnCompleteAll()
        {
            foreach (var r in raseb)
            {
                r.gameObject.SetActive(false);
                r.material.DOColor(initColor, 0.1f);
            }     
            beakerFill.fillingSpeed = 2.5f;
        }

        public void BlockDraginig()
        {
            // Dragging is blocked only while the instruction list is not yet completed.
            if (!ListInstructionsManager.instance.Completed)
            {
                blockDrag.BlockDarg();
            }
        }
    }
}
