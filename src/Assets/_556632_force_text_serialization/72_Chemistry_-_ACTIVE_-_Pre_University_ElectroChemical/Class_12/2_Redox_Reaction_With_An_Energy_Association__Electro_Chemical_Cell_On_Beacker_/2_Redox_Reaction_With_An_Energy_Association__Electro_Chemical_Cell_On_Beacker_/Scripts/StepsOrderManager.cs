/*
 * A scene singleton that drives step progression. steps is read at
 * ListInstructionsManager.instance.currentIndex, and each SetStepCompleted overload compares the
 * caller's step type and/or index with that element before calling StepCompleted. PlayAfter then
 * pauses step switching for the step's timeWait, marks the step and its instruction completed,
 * increments currentIndex, plays the new instruction and applies the new step's object lists.
 * PlayNext and GoPlayNext do the same marking and object updates but leave the index unchanged.
 * Three static EventsManager events are subscribed in Start and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace EnergyAssociatedReaction83
{
    public class StepsOrderManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so callers that use it from Start or later find it set.
        /// </summary>
        public static StepsOrderManager instance;
        [Header("Inspector Values")]
        public int showResuletIndex;

        public StepOrderElement[] steps;

        public delegate void VoidCallback();
        /// <summary>
        /// Only one callback is held at a time. A later call to the four-argument overload replaces
        /// it before any pending ApplyAfter runs.
        /// </summary>
        VoidCallback method;

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            // nextStep only applies the object lists. The other two events bind to whichever
            // SetStepCompleted overload matches their delegate types, which EventsManager
            // declares.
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

        public void SetStepCompleted()
        {

            // Both sides read the element at the current index, so this completes whatever step is
            // current.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }

        }

        public void SetStepCompleted(int stepIndex)
        {
            // Unlike the other overloads, this one checks and sets stepCompleted before the delay.
            // A repeat call for the same index while PlayAfter waits therefore does nothing.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && !steps[ListInstructionsManager.instance.currentIndex].stepCompleted)
            {
                steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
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
            // Both checks must pass. For example, with currentIndex 3 and steps[3] of type
            // FillBeaker, only (FillBeaker, 3) completes the step.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }

        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                this.method = method;
                StepCompleted();
                // activeAfter counts from this call, not from the advance. For example, with
                // timeWait 2 and activeAfter 5, the callback runs 3 seconds after currentIndex
                // moves on.
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }

        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }

        /// <summary>
        /// Sets each object in the current step's activeObjects list to the given value; every call
        /// shown passes true.
        /// </summary>
        void ActiveObjects(bool value)
        {
            foreach (GameObject obj in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                obj.SetActive(value);
            }
        }

        void InActiveObjects()
        {
            foreach (GameObject obj in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                obj.SetActive(false);
            }
        }

        void StepCompleted()
        {
            StartCoroutine(PlayAfter());
        }

        /// <summary>
        /// Applies the current step's object lists at once, with no wait and no index change.
        /// </summary>
        void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        void InterActiveObjects()
        {
            // All experiment objects are switched off first. Once the instruction list is
            // complete, nothing is re-enabled.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
                return;
            foreach (GameObject obj in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider col = obj.GetComponent<Collider>();
                if (col)
                {
                    col.enabled = true;
                }
            }
            // GetComponent<Collider> returns only one collider, so this second pass also enables a
            // SphereCollider that the first pass may have skipped on objects with several
            // colliders.
            foreach (GameObject obj in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider colisder = obj.GetComponent<SphereCollider>();
                if (colisder)
                {
                    colisder.enabled = true;
                }
            }
        }

        IEnumerator ApplyAfter(float time)
        {
            // time arrives as the integer activeAfter, widened to float.
            yield return new WaitForSeconds(time);
            method();
        }

        IEnumerator PlayAfter()
        {
            // Step switching is off for the whole timeWait and back on before the index changes.
            // Both calls are skipped when there is no EventsManager instance.
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // Only the instruction list of the language currently selected in SettingsManager is
            // marked completed.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;

            // The increment comes before the object updates, so ActiveObjects, InActiveObjects and
            // InterActiveObjects read the lists of the newly current step.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }


        /// <summary>
        /// This has the same type and index check as the two-argument SetStepCompleted, but it
        /// leads to GoPlayNext, which does not advance.
        /// </summary>
        public void PlayNext(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StartCoroutine(GoPlayNext());
            }
        }

        public void PlayNext(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StartCoroutine(GoPlayNext());
            }
        }

        /// <summary>
        /// This matches PlayAfter up to the marking, but currentIndex is not incremented and no
        /// instruction is played. The object lists come from the step that was just completed.
        /// </summary>
        IEnumerator GoPlayNext()
        {
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }



    }
}
