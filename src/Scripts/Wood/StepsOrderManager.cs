/*
 * Drives a step-by-step task using the shared cursor
 * ListInstructionsManager.instance.currentIndex, which indexes both steps and the per-language
 * instruction list. Start turns colliders off, and completion handlers turn them back on.
 * Completing a step marks it and its instruction as done, moves the cursor, and plays the next
 * instruction. After the cursor moves, the next step's tutorial and InActiveObjects are updated.
 * Instance is set in Awake, and the handlers are added to EventsManager in Start and removed in
 * OnDestroy.
 */
using UnityEngine;
using Template;

namespace Wood
{
    [System.Serializable]
    public class StepElments
    {
        /// <summary>
        /// Set in the Inspector per step; its role comes from the code that reads it.
        /// </summary>
        public GameObject[] orderElements;
        public int stepIndex;
        public bool completed;
    }

    [System.Serializable]
    public class StepOrderElement
    {
        public EventStepType eventStepType;
        [Header("")]
        public int[] listIndex;

        public bool timeEnded;
        public bool stepCompleted;
        public GameObject tutorialObject;
        public GameObject[] InActiveObjects;

        public bool shouldActiveTimer = false;
    }

    public class StepsOrderManager : MonoBehaviour
    {
        public static StepsOrderManager instance;

        [Header("Inspector Values")]
        public GameObject[] elements;
        public int showResuletIndex = 0;
        public StepOrderElement[] steps;

        public delegate void VoidCallback();
        VoidCallback method;

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            // Turns off colliders on ListExperimentObjects' elements, not this class's own
            // elements array.
            ActiveObjects(false);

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

        public void ActiveObjects(bool value)
        {
            // Sets every collider to the same value, so objects cannot be enabled or disabled one
            // by one.
            foreach (GameObject element in ListExperimentObjects.instance.elements)
            {
                element.GetComponent<Collider>().enabled = value;
            }
        }

        public bool CheckCurrentStep(EventStepType eventStepType)
        {
            // Only compares the type of the step under the cursor, not earlier or later steps.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStepType) return true;
            return false;
        }

        public void SetStepCompleted()
        {
            StepCompleted();
        }

        public void SetStepCompleted(int stepIndex)
        {
            // Ignores calls for a step other than the current one, and repeats for an
            // already-completed step, so a second event cannot advance twice.
            if (ListInstructionsManager.instance.currentIndex != stepIndex) return;
            if (steps[ListInstructionsManager.instance.currentIndex].stepCompleted) return;
            StepCompleted();
        }

        public void SetStepCompleted(EventStepType eventStepType)
        {
            // A type that does not match the current step does nothing.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStepType)
            {
                steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
                ListInstructionsManager.instance.currentIndex++;
                ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
                // The cursor has already moved, so this shows the tutorial of the new step.
                ActiveTutorial(true);
                InActiveObjects();
            }
        }

        private void StepCompletedData()
        {

            // Unlike StepCompleted, this leaves the cursor alone, so the same step's tutorial and
            // objects are affected.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            ActiveTutorial(true);
        }

        public void StepCompleted()
        {
            // The order matters: the step is marked before the increment, and InActiveObjects then
            // runs on the next step.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
        }

        public void ActiveTutorial(bool value)
        {
            // Unity's bool conversion skips steps that have no tutorial assigned.
            if (steps[ListInstructionsManager.instance.currentIndex].tutorialObject)
                steps[ListInstructionsManager.instance.currentIndex].tutorialObject.SetActive(value);
        }

        private void InActiveObjects()
        {
            foreach (GameObject element in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                element.SetActive(false);
            }
        }

        private void CheckIfStepHaverTutoiral(int currentIndex)
        {
            // Example: at index 0 the previous step is skipped, step 1's tutorial is hidden, and
            // step 0's is shown.
            if (currentIndex - 1 > -1 && steps[currentIndex - 1].tutorialObject)
            {
                steps[currentIndex - 1].tutorialObject.SetActive(false);
            }

            if (currentIndex + 1 < instance.steps.Length && steps[currentIndex + 1].tutorialObject)
            {
                steps[currentIndex + 1].tutorialObject.SetActive(false);
            }

            if (steps[currentIndex].tutorialObject)
                steps[currentIndex].tutorialObject.SetActive(true);
        }
    }
}
