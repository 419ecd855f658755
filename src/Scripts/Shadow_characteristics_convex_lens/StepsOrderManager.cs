/*
 * Moves an experiment through its steps by step index. Marking a step complete sets the
 * instruction pointer, shows, hides and enables colliders on that step's objects, and starts a
 * timed advance. The advance blocks step switching for the step's timeWait, re-enables it, and
 * then marks the step and its instruction done. It then moves ListInstructionsManager.currentIndex
 * to the next step, plays its instruction and applies the next step's object lists. The steps
 * array is indexed by instruction index, so it must cover every instruction.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
    public class StepsOrderManager : MonoBehaviour
    {
        public static StepsOrderManager instance;
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;
     
        private void Awake()
        {		
            // Set in Awake so other scripts can reach it through instance.
            instance = this;		
		}
        void Update()
        {
        }
        public void SetCurrentStepCompleted()
        {
            int index = ListInstructionsManager.instance.currentIndex;
            SetStepCompleted(index);
        }
        public void SetStepCompleted(int stepIndex)
        {
            bool isComplete = false;
            isComplete = true;

            steps[stepIndex].stepCompleted = isComplete;	
            // This runs before currentIndex is reassigned, so the instruction being left is
            // marked, not stepIndex.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = isComplete;
            ListInstructionsManager.instance.currentIndex = stepIndex;
            ActiveTutorial(true);
            StepCompletedData();
            StepCompleted();

        }
        protected void StepCompleted()
        {
            StartCoroutine(PlayAfter());
        }
        private void StepCompletedData()
        {
            if (ListInstructionsManager.instance.currentIndex != 0)
            {
                // Also marks the step before the new one, and skips index 0 so there is no index
                // -1.
                steps[ListInstructionsManager.instance.currentIndex - 1].stepCompleted = true;                
            }
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        private void ActiveObjects(bool value)
        {
            foreach (GameObject obj in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                obj.SetActive(value);
            }
        }
        private void InterActiveObjects()
        {
            //Manager of experiments
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
            foreach (GameObject obj in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider collider = obj.GetComponent<Collider>();
                if (collider)
                    collider.enabled = true;
            }
            // GetComponent<Collider> returns only the first collider, so a second pass enables a
            // SphereCollider that the first pass may have missed.
            foreach (GameObject obj in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider collider = obj.GetComponent<SphereCollider>();
                if (collider)
                    collider.enabled = true;
            }
        }
        private void InActiveObjects()
        {
            foreach (GameObject obj in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                obj.SetActive(false);
            }
        }
        //do somthing if the quized completed
        private void QuizCompleted()
        {
            ActiveTutorial(true);
        }
        private void ActiveTutorial(bool value)
        {
            foreach (GameObject item in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                item?.SetActive(value);
            }
        }
        IEnumerator PlayAfter()
        {

            if (EventsManager.instance)
            {
                // Disable the controller
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            // Enable the controller after the specified delay
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
            {
                // Enable the controller
                EventsManager.instance.EnableSwitchStepsOrder();
            }            
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            // Moves to the next step. The next instruction plays and that step's objects are
            // applied.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
    }
}
