/*
 * Holds per-step settings for an instruction sequence indexed by
 * ListInstructionsManager.instance.currentIndex, and advances that index once a step completes.
 * The SetStepCompleted overloads filter by step type and/or index. StepCompleted then flags the
 * step and the instructions manager, and PlayAfter waits the step's timeWait before playing the
 * next instruction and toggling that step's objects. The nextStep event applies the current step's
 * object lists without advancing. Every access indexes steps by currentIndex.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    /// <summary>
    /// Inspector data for one step: expected event type, completion flag, delay before advancing,
    /// and objects to show, hide or make clickable.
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

    public class StepsOrderManager : MonoBehaviour
    {
        public delegate void VoidCallback();

        /// <summary>
        /// Assigned in Awake, so with several instances the last one to wake is kept.
        /// </summary>
        public static StepsOrderManager instance;
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;


        /// <summary>
        /// Stored for ApplyAfter; a later five-argument call made before the delay ends replaces
        /// the callback the pending coroutine runs.
        /// </summary>
        VoidCallback method;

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

        private void Update() { }

        public void SetStepCompleted()
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }
        }

        public void SetStepCompleted(int stepIndex)
        {
            // The stepCompleted check makes a repeated call for the same step a no-op, so it
            // cannot advance twice.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && !steps[ListInstructionsManager.instance.currentIndex].stepCompleted)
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

        public void SetStepCompleted(EventStepType eventStep, int stepIndex,int activeAfter,VoidCallback method)
        {
            // The step completes at once and method runs activeAfter seconds later.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
                
            }
        }

        /// <summary>
        /// get curent event type
        /// </summary>
        /// <returns></returns>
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
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // While this flag stays true, InterActiveObjects skips enabling colliders.
            ListInstructionsManager.instance.Completed = true;
            StartCoroutine(PlayAfter());
        }

        private void StepCompletedData()
        {
            // Applies the current step's object lists without advancing currentIndex or waiting.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        private void InterActiveObjects()
        {
            // All experiment objects are deactivated first, even when the early return follows.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
                return;
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var t = item.GetComponent<Collider>();
                if (t)
                    t.enabled = true;
            }

            // GetComponent<Collider> returns a single collider, possibly not the sphere, so this
            // pass also enables a SphereCollider on the same object.
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var t = item.GetComponent<SphereCollider>();
                if (t)
                    t.enabled = true;
            }
        }

        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }

        IEnumerator PlayAfter()
        {
            // Switching steps stays blocked during the wait; the null checks allow running without
            // an EventsManager instance.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            // The delay comes from the step just completed: timeWait 1.5 on step 2 means step 3's
            // instruction plays 1.5 seconds later.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // After this increment, the calls below apply the next step's lists, not the completed
            // one's.
            ListInstructionsManager.instance.currentIndex++;

            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
    }
}
