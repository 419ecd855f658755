/*
 * Drives the experiment's instruction sequence. Other scripts report a finished action through one
 * of the SetStepCompleted overloads, which checks it against the step at ListInstructionsManager's
 * currentIndex and, on a match, starts a delayed advance. After the step's timeWait, the coroutine
 * marks the step and its instruction done, moves currentIndex forward and plays the next
 * instruction. It then switches objects on and off for the newly current step. EventsManager
 * events are hooked in Start and released in OnDestroy, and the static instance is overwritten by
 * whichever copy runs Awake last.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace CombinationReaction
{
    /// <summary>
    /// Per-step settings: the event type the step waits for, how long to pause before advancing,
    /// and which objects to show, hide or make clickable once the step becomes current.
    /// </summary>
    [System.Serializable]
    public class StepOrderElement
    {
        public EventStepType eventStepType;
        public bool stepCompleted;
        public float timeWait;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
    }
    //steps order script to change current instruction step and current mode of experminet
    public class StepsOrderManager : MonoBehaviour
    {
        // singelton of this script//
        public static StepsOrderManager instance;
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;
        //void method
        public delegate void VoidCallback();
        /// <summary>
        /// Callback stored by the four-argument overload and run later by ApplyAfter; only the
        /// latest one is kept.
        /// </summary>
        VoidCallback method;
        private void Awake()
        {
            instance = this;
        }
        private void Start()
        {
            // nextStep only marks the current step and refreshes its objects; it does not advance
            // the index.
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
        //call to move to next step
        public void SetStepCompleted(int stepIndex)
        {
            // Setting stepCompleted before the delay makes repeated calls with the same index do
            // nothing while PlayAfter is still waiting.
            if (ListInstructionsManager.instance.currentIndex == stepIndex
                && !steps[ListInstructionsManager.instance.currentIndex].stepCompleted) {
                steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                StepCompleted();
            }
        }
        // main void
        public void SetStepCompleted()
        {
            // Both sides read the same steps entry, so this overload completes whatever step is
            // current.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType
                == CurrentEvventType()) {
                StepCompleted();
            }
        }
        // call to move to next state depened on your event
        public void SetStepCompleted(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep) {
                StepCompleted();
            }
        }
        // call to move to next state depened on your event + manual step index
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep
                 && ListInstructionsManager.instance.currentIndex == stepIndex) {
                StepCompleted();
            }
        }
        // call to move to next state depened on your event + manual step index + do a small act //
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            // The callback timer runs alongside PlayAfter. If activeAfter is shorter than the
            // step's timeWait, the callback fires before the index advances. The int is passed on
            // as seconds.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep
                 && ListInstructionsManager.instance.currentIndex == stepIndex) {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }
        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        // to active step index obejcts
        private void ActiveObjects(bool value)
        {
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].activeObjects.Length; i++) {
                steps[ListInstructionsManager.instance.currentIndex].activeObjects[i].SetActive(value);
            }
        }
        private void InActiveObjects()
        {
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].InActiveObjects.Length; i++) {
                steps[ListInstructionsManager.instance.currentIndex].InActiveObjects[i].SetActive(false);
            }
        }
        //call to wait and change to next step
        private void StepCompleted()
        {
            StartCoroutine(PlayAfter());
        }
        /// <summary>
        /// Unlike PlayAfter, this applies the object lists of the current step without moving
        /// currentIndex.
        /// </summary>
        private void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        private void InterActiveObjects()
        {
            // All experiment objects are deactivated first, and once the instruction list is
            // completed nothing is re-enabled.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed) {
                return;
            }

            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].interActiveObjects.Length; i++) {
                var collider = steps[ListInstructionsManager.instance.currentIndex].interActiveObjects[i].GetComponent<Collider>();
                if (collider) {
                    collider.enabled = true;
                }
            }

            // A second pass looks up SphereCollider specifically, so an object whose first
            // Collider is another shape still gets its sphere collider enabled.
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].interActiveObjects.Length; i++) {
                var collider = steps[ListInstructionsManager.instance.currentIndex].interActiveObjects[i].GetComponent<SphereCollider>();
                if (collider) {
                    collider.enabled = true;
                }
            }
        }
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }
        // move to next step after that time
        IEnumerator PlayAfter()
        {
            // Switching is disabled before the wait and re-enabled after it, and both calls are
            // skipped when no EventsManager instance exists.
            if (EventsManager.instance) {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance) {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // Only the instruction list of the current language, as given by
            // SettingsManager.LanguageIndex, is marked completed.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].
                  instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            // The index is incremented before the object lists are applied, so the three object
            // methods act on the step just started. For example, finishing step 2 applies
            // steps[3]'s lists.
            ListInstructionsManager.instance.currentIndex += 1;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
    }
}
