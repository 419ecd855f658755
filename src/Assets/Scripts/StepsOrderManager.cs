/*
 * Keeps the ordered experiment steps in step with ListInstructionsManager.currentIndex, the shared
 * cursor into both. The SetStepCompleted overloads are guards that complete the current step only
 * when its type and/or index match. Completion advances the cursor and applies the new step's
 * objects and event. EventsManager events are subscribed in Start and removed in OnDestroy. Two
 * overloads also run a callback after a delay, with step switching disabled in the meantime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Refraction
{
    [System.Serializable]
    public class StepOrderElement
    {
        public EventStepType eventStepType;
        public bool canUseDraw;
        public bool stepCompleted;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
        public UnityEvent stepComplete;
    }
    public class StepsOrderManager : MonoBehaviour
    {
        public static StepsOrderManager instance;
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;
        public GameObject helperButton;
        public delegate void VoidCallback();

        /// <summary>
        /// Set by the delayed overloads and run by ApplyAfter; a second delayed call replaces it
        /// before an earlier wait ends.
        /// </summary>
        VoidCallback method;

        void Awake()
        {
            instance = this;
        }


        private void Start()
        {
            // Removed again in OnDestroy, so these static events stop calling this manager once it
            // is destroyed.
            EventsManager.nextStep += StepCompletedData;
            EventsManager.nextStepOrder3 += SetStepCompleted;
            EventsManager.nextStepOrder1 += SetStepCompleted;
        }

        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
            EventsManager.nextStepOrder3 -= SetStepCompleted;
            EventsManager.nextStepOrder1 -= SetStepCompleted;
        }

        // Update is called once per frame
        void Update()
        {
        }

        #region Set Step Completed

        /// <summary>
        /// CurrentEvventType reads the same element, so the comparison always holds and the current
        /// step completes.
        /// </summary>
        public void SetStepCompleted()
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }
        }

        public void SetStepCompleted(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                StepCompleted();
            }
        }

        /// <summary>
        /// Also skips a step already flagged completed, for example by StepCompletedData.
        /// </summary>
        public void SetStepCompleted(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                if (steps[ListInstructionsManager.instance.currentIndex].stepCompleted == false)
                {
                    StepCompleted();
                }
            }
        }

        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }
        /// <summary>
        /// Completes at once, then ApplyAfter runs method after activeAfter seconds.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));

            }
        }
        public void SetStepCompleted(EventStepType eventStep, float activeAfter, VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));

            }
        }

        #endregion
        #region functions

        /// <summary>
        /// The cursor has to be within steps.
        /// </summary>
        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        void ActiveObjects(bool value)
        {
            foreach (GameObject item in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                item.SetActive(value);
            }
        }

        void InActiveObjects()
        {
            foreach (GameObject item in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                item.SetActive(false);
            }
        }

        /// <summary>
        /// Flags the step and its instruction in the active language, advances the cursor and plays
        /// that instruction. Only then does it apply the new step's objects, colliders and
        /// stepComplete, so steps needs an element after the one completed.
        /// </summary>
        void StepCompleted()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
            steps[ListInstructionsManager.instance.currentIndex].stepComplete.Invoke();
        }
        /// <summary>
        /// Like StepCompleted but without moving the cursor or touching instructions, so the
        /// current step's objects and event are applied again and it stays current.
        /// </summary>
        void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
            steps[ListInstructionsManager.instance.currentIndex].stepComplete.Invoke();
        }
        /// <summary>
        /// Calls ListExperimentObjects.ActiveObjects(false) first. Unless all instructions are
        /// done, it then enables each interactive object's Collider, which every one of them needs.
        /// </summary>
        void InterActiveObjects()
        {
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
            foreach (GameObject item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                item.GetComponent<Collider>().enabled = true;
            }
        }

        /// <summary>
        /// EventsManager calls are skipped when no instance exists; method itself must be set.
        /// </summary>
        IEnumerator ApplyAfter(float time)
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            yield return new WaitForSeconds(time);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            method();
        }
        #endregion
    }
}
