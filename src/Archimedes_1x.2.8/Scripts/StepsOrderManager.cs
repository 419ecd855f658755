/*
 * Advances the experiment's instruction sequence, with steps indexed directly by
 * ListInstructionsManager.currentIndex. Any SetStepCompleted overload that passes its check calls
 * StepCompleted. That marks the step and the current-language instruction done and starts
 * PlayAfter. PlayAfter blocks step switching for the step's timeWait, then increments
 * currentIndex, plays the new instruction and applies the new step's object lists.
 * StepCompletedData runs on EventsManager.nextStep: it applies the current step's lists and
 * invokes its OnStepCompleted without moving the index.
 */
using System;
using System.Collections;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ArchimedesPrinciple
{

    [Serializable]
    public class StepOrderElement
    {

        /// <summary>
        /// timeWait is the delay in seconds before PlayAfter moves past this step; the three object
        /// arrays are applied once the step becomes current.
        /// </summary>
        public EventStepType eventStepType;
        public bool stepCompleted;
        public float timeWait;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
        public UnityEvent OnStepCompleted;

    }

    public class StepsOrderManager : MonoBehaviour
    {

        [Header("Inspector Values")]
        public int showResuletIndex;

        /// <summary>
        /// Needs an entry for every index currentIndex reaches; only CheckTheCurrentStep checks the
        /// range, and the other lookups throw outside it.
        /// </summary>
        public StepOrderElement[] steps;
        public static StepsOrderManager instance;

        /// <summary>
        /// A single callback slot shared by every pending ApplyAfter coroutine.
        /// </summary>
        private VoidCallback method;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// The static events are subscribed here and removed in OnDestroy, so a destroyed manager
        /// is no longer called through them.
        /// </summary>
        private void Start()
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

        private void Update()
        {
        }

        /// <summary>
        /// CurrentEvventType reads the same element, so the test holds whenever the index is in
        /// range, and the current step is completed unconditionally.
        /// </summary>
        public void SetStepCompleted()
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }
        }

        public void SetStepCompleted(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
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

        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }


        /// <summary>
        /// Completes the step like the overload above, then calls method after activeAfter seconds.
        /// That delay runs separately from the step's timeWait, so the callback may fire before or
        /// after the index moves.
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

        /// <summary>
        /// Returns false instead of throwing when the index lies outside steps, for example -1 or
        /// steps.Length.
        /// </summary>
        public bool CheckTheCurrentStep(EventStepType eventStep)
        {
            if (ListInstructionsManager.instance.currentIndex < 0 || ListInstructionsManager.instance.currentIndex >= steps.Length)
            {
                return false;
            }
            else
            {
                if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }

        private void ActiveObjects(bool value)
        {
            foreach (GameObject objects in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                objects.SetActive(value);
            }
        }

        private void InActiveObjects()
        {
            foreach (GameObject objects in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                objects.SetActive(false);
            }
        }

        /// <summary>
        /// Each call starts its own PlayAfter, so two completions within one timeWait advance
        /// currentIndex twice, for example from 3 to 5.
        /// </summary>
        private void StepCompleted()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            StartCoroutine(PlayAfter());

        }
        private void StepCompletedData()
        {
            // At index 0 there is no previous step to mark.
            if (ListInstructionsManager.instance.currentIndex != 0)
                steps[ListInstructionsManager.instance.currentIndex - 1].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
            steps[ListInstructionsManager.instance.currentIndex].OnStepCompleted.Invoke();
        }

        private void InterActiveObjects()
        {
            // This runs even when the instructions are complete; the early return skips only the
            // collider enabling below.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
                return;
            foreach (GameObject boxCollider in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                // GetComponent<Collider> returns just the first collider found, so the second pass
                // also enables a SphereCollider when the object has one.
                var norammalCollider = boxCollider.GetComponent<Collider>();
                if (norammalCollider)
                    norammalCollider.enabled = true;
            }

            foreach (GameObject shpereCollider in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var shpereColliders = shpereCollider.GetComponent<SphereCollider>();
                if (shpereColliders)
                    shpereColliders.enabled = true;
            }
        }

        /// <summary>
        /// Calls the method field as it stands when the wait ends, not necessarily the callback
        /// given when this coroutine started.
        /// </summary>
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }


        IEnumerator PlayAfter()
        {
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();
            // currentIndex is read again after the wait, so the marks, the increment and the
            // object lists apply to whatever index is current then.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        /// <summary>
        /// Callback type for the delayed SetStepCompleted overload.
        /// </summary>
        public delegate void VoidCallback();
    }
}
