/*
 * Drives the experiment's sequence of steps. Each StepOrderElement lists the objects to turn on
 * and off and the colliders to enable and disable for one step, indexed by
 * ListInstructionsManager's currentIndex. Completion requests go through the SetStepCompleted
 * overloads, which start PlayAfter. PlayAfter waits the step's timeWait with step switching
 * disabled, marks the step and its instruction done, moves currentIndex forward and applies the
 * next step's lists. EventsManager's nextStep instead reapplies the current step's lists without
 * advancing.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    /// <summary>
    /// Setup for one step; timeWait is the delay in seconds between completion and moving on.
    /// </summary>
    [System.Serializable]
    public class StepOrderElement
    {
        public EventStepType eventStepType;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
        public GameObject[] nonInterActiveObjects;
        public bool stepCompleted;
        public float timeWait;
    }
    public class StepOrderManager : MonoBehaviour
    {
        public static StepOrderManager instance;

        public delegate void VoidCallback();

        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;

        private VoidCallback method;

        private void Awake()
        {
            // The last instance to wake becomes the shared instance.
            instance = this;
        }

        private void Start()
        {
            // These static subscriptions are removed in OnDestroy, so a destroyed manager is no
            // longer called.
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

        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }

        public void SetStepCompleted()
        {
            StepCompleted();
        }

        /// <summary>
        /// This is the only overload that checks stepCompleted, and setting the flag before the
        /// delay makes repeat calls during timeWait do nothing. The other overloads start a new
        /// PlayAfter on each accepted call, and each PlayAfter advances currentIndex by one.
        /// </summary>
        public void SetStepCompleted(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex && steps[ListInstructionsManager.instance.currentIndex].stepCompleted == false)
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
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }

        /// <summary>
        /// The callback is kept in one field and read when the delay ends, so a later call of this
        /// overload replaces a pending callback. activeAfter counts from the call and runs
        /// alongside timeWait.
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

        private void ActiveObjects(bool value)
        {

            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                obj.SetActive(value);
            }
        }

        private void InActiveObjects()
        {
            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                obj.SetActive(false);
            }
        }

        private void StepCompleted()
        {
            StartCoroutine(PlayAfter());
        }

        /// <summary>
        /// Unlike PlayAfter, this also applies the non-interactive list and leaves currentIndex
        /// unchanged.
        /// </summary>
        private void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            ActiveObjects(true);
            InActiveObjects();

            InterActiveObjects();

            Non_InteractiveObjects();
        }
        private void InterActiveObjects()
        {
            // Runs before the completion check, so it happens even after the last instruction.
            ListExperimentObjects.instance.ActiveObjects(false);

            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }

            // GetComponent returns only the first Collider, so the second loop also turns on a
            // SphereCollider on objects that carry more than one collider.
            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider boxCollider = obj.GetComponent<Collider>();
                if (boxCollider)
                {
                    boxCollider.enabled = true;
                }

            }

            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider sphereCollider = obj.GetComponent<SphereCollider>();
                if (sphereCollider)
                {
                    sphereCollider.enabled = true;
                }

            }
        }

        private void Non_InteractiveObjects()
        {
            // Only the first Collider on each object is disabled.
            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].nonInterActiveObjects)
            {
                Collider collider = obj.GetComponent<Collider>();
                if (collider)
                {
                    collider.enabled = false;
                }

            }
        }

        private IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method.Invoke();
        }


        private IEnumerator PlayAfter()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            // The wait uses the timeWait of the step being completed, read before currentIndex
            // moves.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            // From here on, every lookup uses the new index. For example, finishing step 2 with a
            // timeWait of 1.5 plays instruction 3 after 1.5 s and applies step 3's active,
            // inactive and interactive lists.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
    }
}
