/*
 * Runs an ordered list of experiment steps and moves to the next one when the expected event type
 * arrives. Each SetStepCompleted overload checks the step at ListInstructionsManager's shared
 * currentIndex against an event type, and some overloads also check an index. On a match,
 * StepCompleted marks the step done, advances the index, plays that instruction and sets up the
 * scene objects for the new index. The EventsManager.nextStep subscription does the same object
 * setup without moving the index.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Single_Reaction
{
    public class StepsOrderManager1 : MonoBehaviour
    {
        public delegate void VoidCallback();
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;
        /// <summary>
        /// Assigned in Awake, so it is only usable by other scripts after this component has
        /// awoken.
        /// </summary>
        public static StepsOrderManager1 instance;
        /// <summary>
        /// Holds one callback at a time; a later timed completion replaces it before an earlier
        /// delay ends.
        /// </summary>
        VoidCallback method;

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            // Paired with the removal in OnDestroy so the static event keeps no handler on a
            // destroyed manager.
            EventsManager.nextStep += StepCompletedData;
        }
 
        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
        }

        /// <summary>
        /// Call to check if Step is completed
        /// </summary>
        public void SetStepCompleted()
        {
            // CurrentEvventType reads this same field, so the comparison matches itself and this
            // overload advances on every call.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }
        }

        /// <summary>
        /// Call to check if Step is completed
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                StepCompleted();
            }
        }
        /// <summary>
        /// Call to check if Step is completed
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            // Requiring the exact index too means a call for a step already passed or not yet
            // reached does nothing.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep 
                && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }     
        /// <summary>
        /// set step completed and apply an event based on time
        /// </summary>
        /// <param name="eventStep"></param>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex , int activeAfter , VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep 
                && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // Stored before advancing so ApplyAfter finds it after the delay.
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
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].activeObjects.Length; i++)
            {
                steps[ListInstructionsManager.instance.currentIndex].activeObjects[i].SetActive(value);
            }
        }
        void InActiveObjects()
        {
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].InActiveObjects.Length; i++)
            {
                steps[ListInstructionsManager.instance.currentIndex].InActiveObjects[i].SetActive(false);
            }
        }

        void StepCompleted()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // The object setup below runs after this increment, so it uses the next step: with
            // index 2, step 2 is marked, instruction 3 plays and step 3's objects change.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        void StepCompletedData()
        {
            // Marks and sets up the current step but leaves the index where it is.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        private void InterActiveObjects()
        {
            ListExperimentObjects.instance.ActiveObjects(false);
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].interActiveObjects.Length; i++)
            {
                // Each listed object needs a Collider, or GetComponent returns null and this line
                // throws.
                steps[ListInstructionsManager.instance.currentIndex].interActiveObjects[i].GetComponent<Collider>().enabled = true;
            }
        }

        IEnumerator ApplyAfter (float time)
        {
            // WaitForSeconds uses scaled time, so the callback is delayed further while time is
            // slowed.
            yield return new WaitForSeconds(time);
            method();
        }
    }
}
