/*
 * Applies per-step scene changes, with steps kept aligned by index to ListInstructionsManager's
 * current instruction. CompleteTheStep accepts an event only if it matches the current step's
 * type. It then marks the step and its instruction done, advances the shared index, plays the next
 * instruction and applies that step's data. StepCompletedData also runs on EventsManager.nextStep:
 * it shows the instruction's robot message if there is one, marks the step, shows and hides its
 * objects, and re-enables colliders on its interactive objects.
 */
using Template;
using UnityEngine;

namespace Competitive
{
    public class StepsOrderManager : MonoBehaviour
    {
        public static StepsOrderManager instance;
        public delegate void VoidCallback();
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;
        private VoidCallback method;
        private void Update()
        {
        }
        private void Awake()
        {
            instance = this;
        }
        private void Start()
        {
            // Subscribed in Start and removed in OnDestroy, so the static event never calls a
            // destroyed manager.
            EventsManager.nextStep += StepCompletedData;
        }
        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
        }
        public void CompleteTheStep(EventStepType eventStep)
        {

            // A mismatching event is ignored, so steps cannot be completed out of order.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                // Marks the instruction in the current language only.
                ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
                // Incremented before StepCompletedData, so the data applied next belongs to the
                // new step. At index 2, a matching event marks step 2, plays instruction 3 and
                // shows step 3's objects.
                ListInstructionsManager.instance.currentIndex++;
                ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
                StepCompletedData();
            }
        }
        public EventStepType CurrentEvventType()
        {
            // currentIndex must be within steps.
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        void ActiveObjects(bool value)
        {
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].activeObjects.Length; i++)
            {
                steps[ListInstructionsManager.instance.currentIndex].activeObjects[i].SetActive(value);
            }
        }
        void InActiveObjects()
        {
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].InActiveObjects.Length; i++)
            {
                steps[ListInstructionsManager.instance.currentIndex].InActiveObjects[i].SetActive(false);
            }
        }
        void StepCompletedData()
        {
            // An empty key shows no message.
            if (ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].robotKeyMesaage != string.Empty)
            {
                MessageRobot.instance.ShowTextMessageWith
                (ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].robotKeyMesaage, false, 5);
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        void InterActiveObjects()
        {

            // All experiment objects are made non-interactive first, then only this step's are
            // turned back on.
            ListExperimentObjects.instance.ActiveObjects(false);
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].interActiveObjects.Length; i++)
            {
                Collider collider = steps[ListInstructionsManager.instance.currentIndex].interActiveObjects[i].GetComponent<Collider>();
                if (collider)
                {
                    collider.enabled = true;
                }
            }
            // GetComponent<Collider> returns one collider, so without this second pass a
            // SphereCollider on an object that also has another collider would stay off.
            for (int i = 0; i < steps[ListInstructionsManager.instance.currentIndex].interActiveObjects.Length; i++)
            {
                SphereCollider collider = steps[ListInstructionsManager.instance.currentIndex].interActiveObjects[i].GetComponent<SphereCollider>();
                if (collider)
                {
                    collider.enabled = true;
                }
            }
        }
    }
}
