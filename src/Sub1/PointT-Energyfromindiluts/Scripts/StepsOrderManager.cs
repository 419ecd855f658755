/*
 * Runs a guided experiment step by step. steps holds one element per instruction index, read
 * through ListInstructionsManager.instance.currentIndex. Scene scripts report finished actions
 * through the SetStepCompleted and PlayNext overloads or through EventsManager events. A report
 * that matches the current step's type or index starts a coroutine that blocks step switching for
 * the step's timeWait seconds. The SetStepCompleted path then marks the step and its instruction
 * done, advances currentIndex and plays the next instruction. The PlayNext path marks the current
 * step done without advancing, and both paths end by applying the resulting step's object lists
 * and collider switches.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Template;
using UnityEngine;

namespace SpecificHeatMeasurement85
{
    public class StepsOrderManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake so other scripts can reach the manager from their Start; if several
        /// managers exist, the last one to wake is the one they reach.
        /// </summary>
        public static StepsOrderManager instance;
        [Header ("Inspector Values")]
        public int showResuletIndex;
        /// <summary>
        /// Every method indexes this with ListInstructionsManager.instance.currentIndex, so it
        /// needs an element for each instruction index the experiment reaches.
        /// </summary>
        public StepOrderElement[] steps;
       

        void Awake ()
        {
            instance = this;
        }
        void Start ()
        {
            EventsManager.nextStep += StepCompletedData;
            EventsManager.nextStepOrder3 += SetStepCompleted;
            EventsManager.nextStepOrder1 += SetStepCompleted;
        }

        /// <summary>
        /// Removes the handlers from the static events so they stop calling this component after it
        /// is destroyed.
        /// </summary>
        void OnDestroy ()
        {
            EventsManager.nextStep -= StepCompletedData;
            EventsManager.nextStepOrder3 -= SetStepCompleted;
            EventsManager.nextStepOrder1 -= SetStepCompleted;
        }
        void Update ()
        {
        }
        /// <summary>
        /// Starts the delayed advance for the current step; the type it compares against comes from
        /// CurrentEvventType, which reads the same element.
        /// </summary>
        public void SetStepCompleted ()
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType()) {
                StepCompleted();
            }
        }
        /// <summary>
        /// Accepts only the current index, and only once. stepCompleted is set before the coroutine
        /// starts, so a repeated report for the same index during the wait is ignored.
        /// </summary>
        public void SetStepCompleted (int stepIndex)
        {

            if (ListInstructionsManager.instance.currentIndex == stepIndex && !steps[ListInstructionsManager.instance.currentIndex].stepCompleted)
            {
                steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                StepCompleted();
            }
        }
        public void SetStepCompleted (EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep) {
                StepCompleted();
            }
        }
        /// <summary>
        /// Both the type and the index must match, so a late report from an earlier step does
        /// nothing.
        /// </summary>
        public void SetStepCompleted (EventStepType eventStep,int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex==stepIndex) {
                StepCompleted();
            }
        }
        /// <summary>
        /// Completes the step as above and also runs method activeAfter seconds later, on its own
        /// timer that runs alongside the step's timeWait.
        /// </summary>
        public void SetStepCompleted (EventStepType eventStep,int stepIndex,int activeAfter,VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex==stepIndex) {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
            }          
        }

        public delegate void VoidCallback ();
        /// <summary>
        /// Callback stored for ApplyAfter; it is assigned just before the coroutine that invokes it
        /// starts.
        /// </summary>
        VoidCallback method;
        public EventStepType CurrentEvventType ()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        void ActiveObjects (bool value)
        {
            foreach (GameObject go in steps[ListInstructionsManager.instance.currentIndex].activeObjects) {
                go.SetActive(value);
            }
        }
        void InActiveObjects ()
        {
            foreach (GameObject go in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects) {
                go.SetActive(false);
            }
        }
        void StepCompleted ()
        {
            StartCoroutine(PlayAfter());
            
             
        }
        /// <summary>
        /// Handler for EventsManager.nextStep: applies the current step's lists at once, with no
        /// wait and without advancing currentIndex.
        /// </summary>
        void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;           
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        /// <summary>
        /// Calls ListExperimentObjects.instance.ActiveObjects(false) first. Once the instruction
        /// list reports Completed, it stops there and leaves the step's colliders as they are.
        /// </summary>
        void InterActiveObjects ()
        {

            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
            foreach (GameObject go in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects) {
                Collider col = go.GetComponent<Collider>();
                if (col) {
                    col.enabled = true;
                }
            }
            // GetComponent<Collider> returns one collider per object, so this second pass also
            // enables a SphereCollider that the first pass did not return.
            foreach (GameObject go in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects) {
                SphereCollider col = go.GetComponent<SphereCollider>();
                if (col) {
                    col.enabled = true;
                }
            }
        }

        IEnumerator ApplyAfter (float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }

        /// <summary>
        /// Example: at currentIndex 3 with timeWait 2, switching is disabled for 2 seconds. Then
        /// step 3 and its instruction in the current language are marked done, currentIndex becomes
        /// 4, instruction 4 plays and step 4's lists are applied.
        /// </summary>
        IEnumerator PlayAfter ()
        {
            if (EventsManager.instance) {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            // The wait length is read from the step that is current when the coroutine starts;
            // WaitForSeconds follows Time.timeScale.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance) {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            // Advancing before the lists are applied means the calls below act on the next step's
            // elements.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction (ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        /// <summary>
        /// Checks only the index, not the step type.
        /// </summary>
        public void PlayNext (int stepIndex)
        {
            if(ListInstructionsManager.instance.currentIndex==stepIndex)
            StartCoroutine(GoPlayNext());
        }
        public void PlayNext (EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
                StartCoroutine(GoPlayNext());
           
        }

        /// <summary>
        /// Uses the same wait and marking as PlayAfter, but currentIndex is not advanced, so the
        /// lists applied are the current step's.
        /// </summary>
        IEnumerator GoPlayNext ()
        {
            if (EventsManager.instance) {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance) {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();

        }
      
    }
}
