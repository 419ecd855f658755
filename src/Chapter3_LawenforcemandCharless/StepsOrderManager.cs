/*
 * Drives a step-by-step experiment alongside ListInstructionsManager: steps is indexed by that
 * manager's currentIndex, so it needs an entry for every index reached. Each SetStepCompleted
 * overload checks that the current step matches by event type, index or both. On a match it marks
 * the step done and starts PlayAfter, which waits timeWait seconds with step switching disabled,
 * advances the index, plays the next instruction and applies the new step's object lists. nextStep
 * events only reapply the current step's lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace MovOnAir
{
    /// <summary>
    /// Per-step data: the event type that completes the step, the delay before advancing, and the
    /// objects to activate, deactivate or make clickable when the step applies.
    /// </summary>
    [Serializable]
    public class StepOrderElement
    {
        public EventStepType eventStepType;
        public bool stepCompleted;
        public float timeWait;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
    }
    public class StepsOrderManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so callers must not read it before this object's Awake has run.
        /// </summary>
        public static StepsOrderManager instance;

        [Header("Inspector Values")]
        public int showResuletIndex = 0;
        public StepOrderElement[] steps;
        /// <summary>
        /// Callback stored by the four-argument overload and run by ApplyAfter.
        /// </summary>
        VoidCallback method;
        public delegate void VoidCallback();
        void Awake()
        {
            instance = this;
        }
        void Start()
        {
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

        void Update()
        {
        }

        //complete and then play after seconds time
        public void SetStepCompleted()
        {
            // This compares the current step's type with itself, so it completes whatever step is
            // current.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
                StepCompleted();
        }
        //complete and then play after seconds time
        public void SetStepCompleted(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
                StepCompleted();
        }
        public void SetStepCompleted(int stepIndex)
        {
            // Index-only check; FixAndEditRead passes 4, which counts only while currentIndex is
            // 4.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
                StepCompleted();
        }
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
                StepCompleted();
        }
        //active after time and then return back
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            // After completing, method runs activeAfter seconds later; ApplyAfter and PlayAfter
            // run independently, so method may run before or after the advance, depending on
            // timeWait.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }
        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        void ActiveObjects(bool value)
        {
            // Reads the step at the current index, so calling this after the index advances
            // applies the next step's lists.
            foreach (var gameObject in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
                gameObject.SetActive(value);
        }
        void InActiveObjects()
        {
            foreach (var gameObject in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
                gameObject.SetActive(false);
        }

        void StepCompleted()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // Setting Completed also makes InterActiveObjects skip enabling colliders until it is
            // cleared.
            ListInstructionsManager.instance.Completed = true;
            StartCoroutine(PlayAfter());
        }

        void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();

        }

        void InterActiveObjects()
        {
            // Calls ListExperimentObjects.ActiveObjects(false) first, then re-enables colliders
            // only on this step's interactive objects and only while the instruction is not
            // completed.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
                return;
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var co = item.GetComponent<Collider>();
                if (co)
                    co.enabled = true;
            }
            // GetComponent<Collider> returns a single collider, so this second pass reaches a
            // SphereCollider the first pass may have skipped on an object with several colliders.
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var co = item.GetComponent<SphereCollider>();
                if (co)
                    co.enabled = true;
            }
        }
        /// <summary>
        /// Receives the int activeAfter as a float seconds value.
        /// </summary>
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }
        IEnumerator PlayAfter()
        {
            // Switching stays disabled for the timeWait seconds and is re-enabled before the index
            // moves.
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();

            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);

            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // The index moves by one, so the lists applied below come from the new step; for
            // example, finishing step 4 applies step 5's lists.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
    }
}
