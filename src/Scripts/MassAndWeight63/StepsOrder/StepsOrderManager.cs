/*
 * Runs the experiment's ordered steps, keeping one StepOrderElement per instruction, indexed by
 * the instruction manager's currentIndex. The SetStepCompleted overloads accept a completion when
 * the current step's event type, its index, or both match. PlayAfter then blocks step switching
 * for the step's timeWait, marks the step and its instruction completed, advances currentIndex,
 * plays that instruction and applies the new step's object lists. EventsManager's nextStep instead
 * marks the current step and applies its lists without advancing, and PlayNext does the same after
 * the delay. steps needs an entry for every index currentIndex reaches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
namespace MassAndWeight63
{
    public class StepsOrderManager : MonoBehaviour
    {
        public static StepsOrderManager instance;
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;
        public delegate void VoidCallback();
        /// <summary>
        /// Callback given to the four-parameter overload and run by ApplyAfter. A later call
        /// replaces it.
        /// </summary>
        VoidCallback method;
        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            // Subscribes to static events. OnDestroy removes the same three handlers.
            Template.EventsManager.nextStep += StepCompletedData;
            Template.EventsManager.nextStepOrder3 += SetStepCompleted;
            Template.EventsManager.nextStepOrder1 += SetStepCompleted;
        }
        void OnDestroy()
        {
            Template.EventsManager.nextStep -= StepCompletedData;
            Template.EventsManager.nextStepOrder3 -= SetStepCompleted;
            Template.EventsManager.nextStepOrder1 -= SetStepCompleted;
        }

        void Update()
        {

        }

        /// <summary>
        /// Used by the numbered events. It completes only if stepIndex is the current index and the
        /// step is not yet marked, so a repeated event is ignored. The step is marked before the
        /// delay here, while the other overloads leave marking to PlayAfter.
        /// </summary>
        public void SetStepCompleted(int stepIndex)
        {
            if (Template.ListInstructionsManager.instance.currentIndex == stepIndex && !steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted)
            {
                steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                StepCompleted();
            }
        }

        /// <summary>
        /// Compares the current step's type with CurrentEvventType, which returns that same value,
        /// so this completes whenever it is called.
        /// </summary>
        public void SetStepCompleted()
        {
            if (steps[Template.ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }
        }
        /// <summary>
        /// Completes only if the current step expects this event type. Events of any other type are
        /// dropped.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep)
        {
            if (steps[Template.ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                StepCompleted();
            }
        }
        /// <summary>
        /// Requires both the type and the index to match, e.g. a ReWeight event with stepIndex 5 is
        /// dropped unless currentIndex is 5 and that step's type is ReWeight.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[Template.ListInstructionsManager.instance.currentIndex].eventStepType == eventStep
            && Template.ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }

        /// <summary>
        /// Uses the same test as above. On success the callback is stored and invoked activeAfter
        /// seconds later, timed independently of the step's own delay.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (steps[Template.ListInstructionsManager.instance.currentIndex].eventStepType == eventStep
            && Template.ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }
        public EventStepType CurrentEvventType()
        {
            return steps[Template.ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        /// <summary>
        /// Reads currentIndex at call time, so once PlayAfter has advanced it, these lists belong
        /// to the new step.
        /// </summary>
        void ActiveObjects(bool value)
        {
            foreach (GameObject item in steps[Template.ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                item.SetActive(value);
            }
        }
        void InActiveObjects()
        {
            foreach (GameObject item in steps[Template.ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                item.SetActive(false);
            }
        }
        /// <summary>
        /// Completion is deferred: currentIndex stays unchanged until PlayAfter's delay ends.
        /// </summary>
        void StepCompleted()
        {
            StartCoroutine(PlayAfter());
        }
        /// <summary>
        /// Handler for EventsManager.nextStep. It marks the current step done, applies its lists
        /// and fires its OnStepCompleted event without advancing the index.
        /// </summary>
        void StepCompletedData()
        {
            steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
            steps[Template.ListInstructionsManager.instance.currentIndex].OnStepCompleted.Invoke();
        }
        /// <summary>
        /// Deactivates the experiment object list first. Then, unless all instructions are
        /// completed, it enables the colliders on the step's interActiveObjects. The second loop
        /// also catches a SphereCollider that is not an object's first Collider.
        /// </summary>
        public void InterActiveObjects()
        {
            Template.ListExperimentObjects.instance.ActiveObjects(false);
            if (Template.ListInstructionsManager.instance.Completed)
            {
                return;
            }
            foreach (GameObject item in steps[Template.ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider collider = item.GetComponent<Collider>();
                if (collider)
                {
                    collider.enabled = true;
                }
            }
            foreach (GameObject item in steps[Template.ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider collider = item.GetComponent<SphereCollider>();
                if (collider)
                {
                    collider.enabled = true;
                }
            }
        }
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            // Runs the callback stored just before this coroutine started.
            method();
        }
        IEnumerator PlayAfter()
        {
            // Step switching is disabled only when an EventsManager instance exists; the delay
            // runs either way.
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.DisableSwitchStepsOrder();
            }
            // The wait uses the timeWait of the step that is still current, before the increment.
            yield return new WaitForSeconds(steps[Template.ListInstructionsManager.instance.currentIndex].timeWait);
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // Marks the instruction only in the current language's list.
            Template.ListInstructionsManager.instance.instructionsLanguages[Template.SettingsManager.instance.LanguageIndex].instructions[Template.ListInstructionsManager.instance.currentIndex].completed = true;
            // Advances first and then plays, so the object lists below use the new index and a
            // step's activeObjects appear when that step begins.
            Template.ListInstructionsManager.instance.currentIndex++;
            Template.ListInstructionsManager.instance.PalyInstruction(Template.ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        /// <summary>
        /// Works like the two-argument SetStepCompleted, but after the delay it only marks the step
        /// and applies its lists. currentIndex and the playing instruction stay unchanged.
        /// </summary>
        public void PlayNext(EventStepType eventStep, int stepIndex)
        {
            if (steps[Template.ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && Template.ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StartCoroutine(GoPlayNext());
            }
        }
        IEnumerator GoPlayNext()
        {
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.DisableSwitchStepsOrder();
            }
            yield return new WaitForSeconds(steps[Template.ListInstructionsManager.instance.currentIndex].timeWait);
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            Template.ListInstructionsManager.instance.instructionsLanguages[Template.SettingsManager.instance.LanguageIndex].instructions[Template.ListInstructionsManager.instance.currentIndex].completed = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
    }
}
