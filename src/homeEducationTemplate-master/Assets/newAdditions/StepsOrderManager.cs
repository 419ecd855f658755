/*
 * Drives a fixed sequence of lesson steps in lockstep with
 * ListInstructionsManager.instance.currentIndex, which selects the entry of the steps array
 * everywhere. Events from EventsManager, or direct calls from scene objects, reach a
 * SetStepCompleted overload that checks the current step's type or index. A match marks the step
 * done, sets the instruction manager's Completed flag and starts PlayAfter. That coroutine blocks
 * step switching for the step's timeWait, advances the index, plays the next instruction and
 * applies the new step's object lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace Inertia
{
	/// <summary>
	/// One step's settings, edited in the Inspector; the arrays are read for whichever step is
	/// current when the helper methods run.
	/// </summary>
	[System.Serializable]
	public class StepOrderElement
	{
		public EventStepType eventStepType;
		public bool stepCompleted;
		/// <summary>
		/// Seconds that PlayAfter holds this step before moving on to the next index.
		/// </summary>
		public float timeWait;
		/// <summary>
		/// Objects switched on, objects switched off, and objects whose colliders are enabled, in
		/// that order, when this step is applied.
		/// </summary>
		public GameObject[] activeObjects;
		public GameObject[] InActiveObjects;
		public GameObject[] interActiveObjects;
	}

    public class StepsOrderManager : MonoBehaviour
    {

        public delegate void VoidCallback();
        /// <summary>
        /// Assigned in Awake, so the last StepsOrderManager to wake is the one other scripts reach.
        /// </summary>
        public static StepsOrderManager instance;

        [Header("Inspector Values")]
        public int showResuletIndex;

        public StepOrderElement[] steps;

        private VoidCallback method;

        void Awake()
        {
            instance = this;
        }

        // Start is called before the first frame update
        void Start()
        {
            // Subscribed here and removed in OnDestroy so the static events keep no reference to a
            // destroyed manager; each order event binds the SetStepCompleted overload that matches
            // its delegate type.
            EventsManager.nextStep += StepCompletedData;
            EventsManager.nextStepOrder3 += SetStepCompleted;
            EventsManager.nextStepOrder1 += SetStepCompleted;
        }

        void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
            EventsManager.nextStepOrder3 -= SetStepCompleted;
            EventsManager.nextStepOrder1 -= SetStepCompleted;
        }

        // Update is called once per frame
        void Update()
        {

        }

        #region SetStepCompleted

        public void SetStepCompleted()
        {
            // Both sides read the same element, so this completes the current step whenever it is
            // called, as long as currentIndex lies within steps.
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
        /// Completes only when the caller's index is the current one; a call for step 4 while
        /// currentIndex is 3 does nothing.
        /// </summary>
        public void SetStepCompleted(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();

            }
        }


        /// <summary>
        /// Both checks must hold: with currentIndex 3 and steps[3] of type eventStep, a stepIndex
        /// of 3 completes the step, while any other value is ignored.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }

        /// <summary>
        /// Execute final Position activeAfter Seconds after SetStepCompleted 
        /// </summary>
        /// <param name="eventStep"> The event step type</param>
        /// <param name="stepIndex"> The index of the machine step</param>
        /// <param name="activeAfter"> active any method after seconds from setStepCompleted</param>
        /// <param name="method"> any method</param>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // The callback is kept in a single field, so a second call before ApplyAfter fires
                // replaces the callback that runs.
                this.method = method;
                StepCompleted();
                // Runs alongside PlayAfter, so activeAfter counts from this moment, not from the
                // end of the step's timeWait.
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }

        #endregion



        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }

        private void ActiveObjects(bool value)
        {


            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {

                item.SetActive(value);
            }
        }

        private void InActiveObjects()
        {
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                item.SetActive(false);

            }
        }

        private void StepCompleted()
        {
            // InterActiveObjects skips enabling colliders while the Completed flag set below is
            // true.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.Completed = true;
            StartCoroutine(PlayAfter());

        }

        /// <summary>
        /// Reacts to EventsManager.nextStep by marking the current step and applying its object
        /// lists at once, without waiting or advancing the index.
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
            // This call comes before the Completed check, so it runs even when the collider
            // enabling below is skipped.
            ListExperimentObjects.instance.ActiveObjects(false);

            if (ListInstructionsManager.instance.Completed)
                return;


            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                // GetComponent returns only the first Collider, so an object with several
                // colliders gets just one of them enabled here.
                Collider box = item.GetComponent<Collider>();

                if (box)
                {
                    box.enabled = true;
                }

            }

            // A second pass for SphereCollider reaches a sphere that the first pass missed when
            // another collider type came first on the object.
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider bcol = item.GetComponent<SphereCollider>();

                if (bcol)
                {
                    bcol.enabled = true;

                }

            }
        }

        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);

            // Runs the callback stored by the most recent five-argument SetStepCompleted call.
            method();

        }

        IEnumerator PlayAfter()
        {

            if (EventsManager.instance)
            {
                // Switching is disabled for the wait and enabled again after it; both calls are
                // skipped when no EventsManager exists.
                EventsManager.instance.DisableSwitchStepsOrder();

            }

            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();

            }

            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            // From here on the index points at the next step, so the instruction and all three
            // object lists that follow belong to it, and steps needs an entry at that index.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);


            ActiveObjects(true);

            InActiveObjects();

            InterActiveObjects();

        }

    }
}
