/*
 * Drives the experiment's step sequence, with steps indexed by
 * ListInstructionsManager.instance.currentIndex. Components call a SetStepCompleted overload,
 * which completes the step only when the type or index they pass matches the current step.
 * Completion flags ListInstructionsManager as completed and starts PlayAfter, which blocks step
 * switching for the step's timeWait, advances the index, plays the next instruction and applies
 * the new step's object lists. The nextStep event instead reapplies the current step's lists
 * without advancing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace Net2{
    /// <summary>
    /// Per-step settings: the type that callers match, the wait before advancing, and the objects
    /// to activate, deactivate and make clickable when the step begins.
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
        public static StepsOrderManager instance;
        [Header("Inspector Values")]
    
        public int showResuletIndex ; 
        public StepOrderElement[] steps;
        /// <summary>
        /// Holds only the callback of the latest call to the four-argument overload; ApplyAfter
        /// runs whatever is stored when its delay ends.
        /// </summary>
        VoidCallback method;

        public delegate void VoidCallback();

        void Awake()
        {
            // Assigned in Awake, so other components can use instance from their Start.
            instance = this;
        }
        void Start()
        {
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


        public void SetStepCompleted()
        {
            // CurrentEvventType reads this same entry, so this check always passes and the call
            // completes the current step.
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


        public void SetStepCompleted(int stepIndex)
        {

            // Matches by position only. Example: with currentIndex 4, SetStepCompleted(4) advances
            // and SetStepCompleted(3) is ignored.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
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

        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, StepsOrderManager.VoidCallback method)
        {



            // After completion, the callback runs activeAfter seconds later, independently of
            // PlayAfter's own wait.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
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
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                item.SetActive(value);
            }
        }

        void InActiveObjects()
        {
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                item.SetActive(false);

            }

        }

        void StepCompleted()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.Completed = true;
            StartCoroutine(PlayAfter());
        }

        void StepCompletedData()
        {
            // Marks the step and applies its lists but leaves the index where it is.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        void InterActiveObjects()
        {
            // The colliders of interActiveObjects are enabled only while ListInstructionsManager
            // is not marked completed.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var temp = item.GetComponent<Collider>();
                if (temp)
                {
                    temp.enabled = true;
                }


            }

            // GetComponent<Collider> returns only the first collider, so this second pass enables
            // a SphereCollider that was not the first.
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var temp = item.GetComponent<SphereCollider>();
                if (temp)
                {
                    temp.enabled = true;
                }

            }

        }
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }

        IEnumerator PlayAfter()
        {
            if(EventsManager.instance) EventsManager.instance.DisableSwitchStepsOrder();
            // The wait uses the finishing step's timeWait, and everything after the increment
            // works on the next step. Example: finishing step 2 with timeWait 1.5 moves to step 3
            // after 1.5 seconds and applies step 3's lists.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if(EventsManager.instance) EventsManager.instance.EnableSwitchStepsOrder();
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();

        }


    }
}
