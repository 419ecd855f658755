/*
 * Drives a linear sequence of steps, where the position is
 * ListInstructionsManager.instance.currentIndex. Callers report progress through the
 * SetStepCompleted overloads. These go on only when the reported type and/or index match the
 * current step. A match starts PlayAfter, which blocks step switching for the step's timeWait. It
 * then marks the step and its instruction complete, advances the index, plays the next
 * instruction, applies the new step's objects and raises stepComplet. EventsManager's nextStep
 * path marks steps complete and applies objects without moving the index.
 */
namespace MovementOfMolecules4
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using Template;

    public class StepsOrderManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so other components can use it safely only from Start onward. If more than
        /// one manager exists, the last one to run Awake is the one used.
        /// </summary>
        public static StepsOrderManager instance;
        public UnityEvent stepComplet;
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;

        public delegate void VoidCallback();
        /// <summary>
        /// Holds the callback from the latest five-argument call. ApplyAfter reads it only when its
        /// wait ends, so it runs whichever callback was stored last.
        /// </summary>
        private VoidCallback method;

        private void Awake()
        {
            instance = this;
        }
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
        public void SetStepCompleted()
        {
            // CurrentEvventType reads this same element, so this comparison always holds and every
            // call starts completion.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                StepCompleted();
                return;
            }
        }
        public void SetStepCompleted(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                StepCompleted();
                return;
            }
        }

        public void SetStepCompleted(int stepIndex)
        {
            // Only the index is checked. Any step type at the matching index completes.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            // Both must match. For example, if the current index is 3 and its type is Timer, a
            // call with (Timer, 3) completes the step and a call with (Timer, 2) is ignored.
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
                // The activeAfter wait runs alongside PlayAfter. If activeAfter is shorter than
                // the step's timeWait, the callback runs before the index advances.
                StartCoroutine(ApplyAfter(activeAfter));

            }
        }
        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        private void ActiveObjects(bool value)
        {
            foreach (GameObject item in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                item.SetActive(value);
            }
        }
        private void InActiveObjects()
        {
            foreach (GameObject item in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                item.SetActive(false);
            }
        }
        private void StepCompleted()
        {
            // Completion is deferred to the coroutine, so the index advances only after the step's
            // timeWait.
            StartCoroutine(PlayAfter());
        }

        /// <summary>
        /// Marks the current step, and the previous one unless the index is 0, as completed. It
        /// then applies the current step's object lists without changing the index.
        /// </summary>
        private void StepCompletedData()
        {
            if (ListInstructionsManager.instance.currentIndex != 0)
                steps[ListInstructionsManager.instance.currentIndex - 1].stepCompleted = true;
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();


        }
        private void InterActiveObjects()
        {

            // Every experiment object is deactivated first. Only the current step's interactive
            // objects then get their colliders enabled.
            ListExperimentObjects.instance.ActiveObjects(false);
            // Once the instruction list is completed, no collider is re-enabled.
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }

            foreach (GameObject item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                // GetComponent<Collider> returns only one collider per object. The second loop
                // makes sure a SphereCollider is also enabled on objects that carry more than one
                // collider.
                Collider collider = item.GetComponent<Collider>();
                if (collider)
                {
                    collider.enabled = true;
                }

            }
            foreach (GameObject item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider sphereCollider = item.GetComponent<SphereCollider>();
                if (sphereCollider)
                {
                    sphereCollider.enabled = true;
                }
            }
        }
        private IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();

        }

        private IEnumerator PlayAfter()
        {
            // EventsManager may be absent from the scene. In that case the switch is neither
            // disabled nor re-enabled.
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();

            // The wait uses the timeWait of the step being completed, because the index is read
            // before the increment below.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();

            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // Only the instruction list of the currently selected language is marked as completed.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            // After the increment, the object lists and the stepComplet listeners all work on the
            // new current step. For example, EventEndPippte's Timer check sees the step that
            // follows.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
            stepComplet.Invoke();
        }

    }
}
