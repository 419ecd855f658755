/*
 * Drives step progression for this experiment from an inspector list of steps indexed by
 * ListInstructionsManager.instance.currentIndex. A matching SetStepCompleted report calls
 * StepCompleted, which at once marks the step and the current language's instruction as done. It
 * then advances the index, plays the next instruction and applies the new step's show, hide and
 * interactive lists. FillPipes completes the ethanol step when the reported count equals that
 * step's pipe count. The nextStep event reapplies the current step's lists without advancing.
 */
using UnityEngine;
using Pippet;
using Template;
using System.Collections;

namespace DetectingFats
{
    /// <summary>
    /// Per-step data: the type reports must match, the pipes to be filled, objects to show, objects
    /// to hide, and objects whose colliders become clickable.
    /// </summary>
    [System.Serializable]
    public class StepOrderElement
    {
        public EventStepType eventStepType;
        public bool stepCompleted;
        public Pip[] pipes;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
    }
    public class StepsOrderManager : MonoBehaviour
    {
        //-------------------- Reference --------------//
        #region Reference
        static public StepsOrderManager instance;
        #endregion
        //----------------------------------------------//

        //-------------------- Inspector Value --------------//
        #region Inspector Value

        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;

        #endregion
        //---------------------------------------------------//

        //---------------------------------------------------//
        #region  Variable 
        public delegate void VoidCallback();
        private VoidCallback method;
        #endregion
        //---------------------------------------------------//

        #region Functions

        private void Awake()
        {
            instance = this;
        }
        void Start()
        {
            EventsManager.nextStep += StepCompletedData;
        }
        private void Update()
        {
        }
        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
        }
        public void SetStepCompleted()
        {
            // Both sides read the same element, so the current step always completes.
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
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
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
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }
        public bool CheckTheCurrentStep(EventStepType eventStep)
        {
            // Unlike the other lookups, this one returns false for an out-of-range index instead
            // of indexing the array.
            if (ListInstructionsManager.instance.currentIndex < 0 || ListInstructionsManager.instance.currentIndex >= steps.Length)
            {
                return false;
            }
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                return true;
            }
            return false;
        }
        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        void ActiveObjects(bool value)
        {
            foreach (GameObject o in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                o.SetActive(value);
            }
        }
        void InActiveObjects()
        {
            foreach (GameObject o in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                o.SetActive(false);
            }
        }
        void StepCompleted()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            // The instruction list for the selected language must line up with steps, since both
            // use the same index.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;

            // Everything after the increment works on the next step; for example, finishing step 1
            // plays instruction 2 and applies step 2's lists.
            ListInstructionsManager.instance.currentIndex++;

            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);

            ActiveObjects(true);
            InActiveObjects();

            InterActiveObjects();
        }

        void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        void InterActiveObjects()
        {
            ListExperimentObjects.instance.ActiveObjects(false);
            foreach (GameObject g in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider c = g.GetComponent<Collider>();
                // Each interactive object needs a Collider, and only the first one found is
                // enabled.
                c.enabled = true;
            }
        }
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }

        public void FillPipes(int index, EventStepType eventStep)
        {
            // Completes only when the current step is addEthanol and index equals that step's pipe
            // count; for example, with 4 pipes a count of 4 completes it while 3 or 5 do not.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == EventStepType.addEthanol && index == steps[ListInstructionsManager.instance.currentIndex].pipes.Length)
            {
                SetStepCompleted();
            }
        }
        /// <summary>
        /// Matches on the index alone, whatever the step's type.
        /// </summary>
        public void SetStepCompleted(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }

        #endregion


    }
}
