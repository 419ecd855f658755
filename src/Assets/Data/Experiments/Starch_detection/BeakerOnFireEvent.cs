/*
 * Heats the leaf beaker in the starch test. When the timer starts, a coroutine turns on steam,
 * then bubbles, then the water beaker's status rules as the timer passes set marks. When the timer
 * ends, the beaker is drained and steps are completed according to the instruction index.
 * LeafTimeEnd is registered before SeconedLeafTimeEnd, so at instruction 10 the first sets
 * WaitTwoMin before the second checks the fix state.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Starch_detection
{
    public class BeakerOnFireEvent : MonoBehaviour
    {
        public Animator[] leafMovement;
        public Timer timer;
        public ParticleSystem steamEffect;
        public ParticleSystem bubbleEffect;
        public FillingSolotion beakerFill;

        public FixObjectV1 fixObject;
        public UnityEvent onComplete;
        /// <summary>
        /// Lets the instruction-10 branch of LeafTimeEnd run only once; the instruction-4 branch
        /// ignores it.
        /// </summary>
        bool waitTwoMin;
        HighlightObject waterBeaker;
        public bool WaitTwoMin { get => waitTwoMin; set => waitTwoMin = value; }

        void Start()
        {
            waterBeaker = GetComponent<HighlightObject>();
            timer.startTimer.AddListener(PlayCortineEffects);
            timer.endTime.AddListener(LeafTimeEnd);
            timer.endTime.AddListener(SeconedLeafTimeEnd);
        }

        /// <summary>
        /// Every run uses quickTime 0.5, and the timer panel is shown before the timer starts.
        /// </summary>
        public void EnableTimer(float time)
        {
            timer.time = time;
            timer.quickTime = 0.5f;
            UIReferncePanels.instance.timerPanel.SetActive(true);
            timer.StartTimer();
        }

        void PlayCortineEffects()
        {
            StartCoroutine(EffectsByTime());
        }

        public void LeafEvent(int index)
        {
            // Sets the Move flag and jumps the chosen animator straight to the LeafMovement state.
            leafMovement[index].SetBool("Move", true);
            leafMovement[index].Play("LeafMovement");
        }

        public void LeafTimeEnd()
        {
            if (ListInstructionsManager.instance.currentIndex == 4 || (ListInstructionsManager.instance.currentIndex == 10 && !WaitTwoMin))
            {
                beakerFill.Decrease(98);
                StepsOrderTemplate.instance.SetStepCompleted(4);
                WaitTwoMin = true;
            }
        }

        public void SeconedLeafTimeEnd()
        {
            if (ListInstructionsManager.instance.currentIndex == 10 && fixObject.fixObjectData[0].isFixed)
            {
                onComplete.Invoke();
            }
        }

        IEnumerator EffectsByTime()
        {
            // The marks are checked in rising order. If timeRemaining never reaches 720, the
            // coroutine stays suspended and step 3 is not completed.
            yield return new WaitUntil(() => timer.timeRemaining >= 360);
            steamEffect.gameObject.SetActive(true);
            steamEffect.Play();
            yield return new WaitUntil(() => timer.timeRemaining >= 600);
            bubbleEffect.gameObject.SetActive(true);
            bubbleEffect.Play();
            yield return new WaitUntil(() => timer.timeRemaining >= 720);
            // ResetTools turns these same statuses off again.
            foreach (var item in waterBeaker.activeRules[0].objectStatus)
            {
                item.isActive = true;
            }
            StepsOrderTemplate.instance.SetStepCompleted(3);
        }

    }
}
