/*
 * Tracks the experiment's steps against ListInstructionsManager.currentIndex, which indexes the
 * steps array. Each SetStepCompleted overload checks that the current entry's type, and for some
 * overloads its index, match the caller before calling StepCompleted. StepCompleted marks the step
 * and its instruction done, advances currentIndex, plays the next instruction and then applies the
 * object lists of the new entry. StepCompletedData, reached through EventsManager.nextStep,
 * applies the current entry's lists without advancing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Template.EventsManager;

namespace DecompositionReaction
{
    public class StepsOrderManager : MonoBehaviour
    {
        //singlton
        public static StepsOrderManager instance = null;
        public delegate void VoidCallback();

        [Header("Inspector Values")]
        public int showResuletIndex = 0;
        public StepOrderElement[] steps;

        /// <summary>
        /// Holds the callback for ApplyAfter. A second delayed completion made before the first
        /// fires overwrites it, so both runs call the newer callback.
        /// </summary>
        VoidCallback method;


        void Awake()
        {
            instance = this;
        }

        // Start is called before the first frame update
        void Start()
        {
            Template.EventsManager.nextStep += StepCompletedData;
        }

        // Update is called once per frame
        void Update()
        {
        }


        private void OnDestroy()
        {
            Template.EventsManager.nextStep -= StepCompletedData;
        }

        public void SetStepCompleted()
        {
            int i = Template.ListInstructionsManager.instance.currentIndex;
            if (steps[i].eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }
        }

        public void SetStepCompleted(EventStepType eventStep)
        {
            int i = Template.ListInstructionsManager.instance.currentIndex;
            if (steps[i].eventStepType == eventStep)
            {
                StepCompleted();
            }
        }
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            int i = Template.ListInstructionsManager.instance.currentIndex;
            // The stepIndex check rejects reports from a script whose step is not the current one.
            if (steps[i].eventStepType == eventStep && Template.ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }

        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            int i = Template.ListInstructionsManager.instance.currentIndex;
            if (steps[i].eventStepType == eventStep && Template.ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                this.method = method;
                StepCompleted();
                // activeAfter is in seconds, and method runs after the step has already advanced.
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }

        public bool CheckTheCurrentStep(EventStepType eventStep)
        {
            int i = Template.ListInstructionsManager.instance.currentIndex;
            // Unlike the other lookups here, this one tolerates an index outside steps and returns
            // false.
            if (i < 0 || i >= steps.Length)
                return false;

            if (steps[i].eventStepType == eventStep)
            {
                return true;
            }

            return false;
        }

        public EventStepType CurrentEvventType()
        {
            int i = Template.ListInstructionsManager.instance.currentIndex;

            // Throws if currentIndex is outside steps.
            return steps[i].eventStepType;
        }

        void ActiveObjects(bool value)
        {
            foreach (GameObject obj in steps[Template.ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                obj.SetActive(value);
            }
        }

        void InActiveObjects()
        {
            foreach (GameObject obj in steps[Template.ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                obj.SetActive(false);
            }
        }

        void StepCompleted()
        {
            steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            // Marks the instruction as completed only in the currently selected language.
            Template.ListInstructionsManager.instance.instructionsLanguages[Template.SettingsManager.instance.LanguageIndex].instructions[Template.ListInstructionsManager.instance.currentIndex].completed = true;
            // The lists below are read after this increment, so completing step 2 shows
            // steps[3].activeObjects. This means steps needs an entry for the index after the
            // completed one.
            Template.ListInstructionsManager.instance.currentIndex++;
            Template.ListInstructionsManager.instance.PalyInstruction(Template.ListInstructionsManager.instance.currentIndex);
            
                  
          
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        void StepCompletedData()
        {
            steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;
          
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        void InterActiveObjects()
        {
           Template.ListExperimentObjects.instance.ActiveObjects(false);
            // Every listed object needs a Collider, because only their colliders are enabled. This
            // happens after the experiment object list has been switched with false.
            foreach (GameObject obj in steps[Template.ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                obj.GetComponent<Collider>().enabled = true;
            }

        }





        /// <summary>
        /// Runs the stored callback after the given number of seconds.
        /// </summary>
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }

      
    }

}
