/*
 * Sequences the experiment's steps, with ListInstructionsManager.instance.currentIndex as the
 * position that every method reads. A SetStepCompleted overload whose type and/or index test
 * matches the current step starts PlayAfter. PlayAfter waits timeWait, marks the step and its
 * instruction completed, moves currentIndex on, plays that instruction and applies the next step's
 * object lists. StepCompletedData applies the current step's lists without moving, and
 * CheckTheCurrentStep lets other scripts test the current step's type without indexing out of
 * range. Handlers are attached to EventsManager's static events in Start and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace TheEarthworm
{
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
        public int showResuletIndex;
        public StepOrderElement[] steps;
        public delegate void VoidCallback();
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
            // CurrentEvventType reads this same entry, so the test passes whenever currentIndex is
            // in range.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }
        }
        public void SetStepCompleted(int stepIndex)
        {
            // Only the index is checked and nothing is marked before the wait. Each matching call
            // therefore starts its own PlayAfter, and each one advances currentIndex.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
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
        /// <summary>
        /// method is one field, so a second call before activeAfter seconds pass replaces the
        /// callback, and both pending ApplyAfter runs invoke the newer one.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex,int activeAfter,VoidCallback method)
        {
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
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].activeObjects.Length; i++)
            {
                steps[ListInstructionsManager.instance.currentIndex].activeObjects[i].SetActive(value);
            }
        }
        public bool CheckTheCurrentStep(EventStepType eventStep)
        {
            // The index is checked first, so a currentIndex of -1 or equal to steps.Length gives
            // false instead of an exception.
            if (ListInstructionsManager.instance.currentIndex < 0 || ListInstructionsManager.instance.currentIndex >= steps.Length)
            {
                return false;
            }
            if(steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                return true;
            }
            else
            {
                return false;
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
            StartCoroutine(PlayAfter());
        }
        /// <summary>
        /// Activates before deactivating, so an object listed in both activeObjects and
        /// InActiveObjects ends inactive.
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
            // ListExperimentObjects is told false before anything else. The per-step colliders are
            // enabled only while the instructions are not marked Completed, and they are never
            // disabled here.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].interActiveObjects.Length; i++)
            {
                Collider collider = steps[ListInstructionsManager.instance.currentIndex].interActiveObjects[i].GetComponent<Collider>();
                if (collider)
                {
                    collider.enabled = true;
                }
            }
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].interActiveObjects.Length; i++)
            {
                SphereCollider collider = steps[ListInstructionsManager.instance.currentIndex].interActiveObjects[i].GetComponent<SphereCollider>();
                if (collider)
                {
                    collider.enabled = true;
                }
            }
        }
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method.Invoke();
        }
        IEnumerator PlayAfter()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }      
            // timeWait comes from the step being completed. For example, currentIndex 4 with
            // timeWait 2 waits 2 s, then marks step 4, moves to 5 and applies step 5's lists.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            // Only the instruction list for the current SettingsManager language is marked.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
    }
}
