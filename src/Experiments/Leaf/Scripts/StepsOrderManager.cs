/*
 * Moves the leaf experiment from one instruction to the next when a matching event is reported.
 * Each SetStepCompleted overload compares the reported EventStepType, and optionally the index,
 * with the step at ListInstructionsManager.currentIndex. A match starts PlayAfter, which waits
 * that step's timeWait, marks the step and its instruction done, advances the index, plays the
 * next instruction and applies the new step's object lists. EventsManager.nextStep instead applies
 * the current step's lists without advancing.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace LeafDicotyledon
{

    /// <summary>
    /// One entry per instruction index: the event type that completes it, a done flag, the delay
    /// before advancing, and objects to show, hide and make clickable.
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
        //SINGLIGTON
        public static StepsOrderManager instance;
        [Header("Inspector Values")]

        public int showResuletIndex;

        /// <summary>
        /// Read through CurrentStep, which indexes without a bounds check, so currentIndex must
        /// stay within steps.Length except in CheckTheCurrentStep.
        /// </summary>
        public StepOrderElement[] steps;

        //APPLY AFTER STEP COMPLETE
        VoidCallback method;
        public delegate void VoidCallback();

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// The subscription here is undone in OnDestroy so the static event keeps no handler of a
        /// destroyed manager.
        /// </summary>
        void Start()
        {
            //SETUP THE EVENT
            EventsManager.nextStep += StepCompletedData;
        }

        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
        }

        void Update()
        {
        }

        //TELL WHICH STEP IS COMPLETED
        public void SetStepCompleted()
        {
            // The step's type is compared with itself, so whenever a step exists at the index this
            // schedules a completion.
            if (CurrentStep().eventStepType == CurrentEvventType())
            {
                StepCompleted();
            }
        }
        public void SetStepCompleted(EventStepType eventStep)
        {
            if (CurrentStep().eventStepType == eventStep)
            {
                StepCompleted();
            }
        }
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (CurrentStep().eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }
        /// <summary>
        /// Starts ApplyAfter alongside PlayAfter; with activeAfter 1 and timeWait 2, the callback
        /// runs a second before the index moves.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (CurrentStep().eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }
        //TELL WHICH EVENT IS PLAYING
        public EventStepType CurrentEvventType()
        {
            return CurrentStep().eventStepType;
        }
        StepOrderElement CurrentStep()
        {
            return steps[ListInstructionsManager.instance.currentIndex];
        }
        //ACTIVE THE OBJECTS
        void ActiveObjects(bool value)
        {
            foreach (GameObject activeObject in CurrentStep().activeObjects)
            {
                activeObject.SetActive(value);
            }
        }
        //CHECK THE CURRENT STEP
        public bool CheckTheCurrentStep(EventStepType eventStep)
        {
            int index = ListInstructionsManager.instance.currentIndex;
            if (index < 0 || index >= steps.Length)
            {
                return false;
            }
            return steps[index].eventStepType == eventStep;
        }
        //DISABLE THE OBJECTS
        void InActiveObjects()
        {
            foreach (GameObject inActiveObject in CurrentStep().InActiveObjects)
            {
                inActiveObject.SetActive(false);
            }
        }
        //PLAY THE STEP
        void StepCompleted()
        {
            // There is no pending guard: each accepted report starts its own PlayAfter, and each
            // of those advances currentIndex once.
            StartCoroutine(PlayAfter());
        }
        void StepCompletedData()
        {
            CurrentStep().stepCompleted = true;
            ApplyStepObjects();
        }
        void ApplyStepObjects()
        {
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        void InterActiveObjects()
        {
            // Called before the loops below, so this step's collider enabling happens after it.
            ListExperimentObjects.instance.ActiveObjects(false);
            foreach (GameObject interActiveObject in CurrentStep().interActiveObjects)
            {
                Collider objectCollider = interActiveObject.GetComponent<Collider>();
                if (objectCollider)
                {
                    objectCollider.enabled = true;
                }
            }
            // Second pass for SphereColliders that GetComponent<Collider> did not return first.
            foreach (GameObject interActiveObject in CurrentStep().interActiveObjects)
            {
                SphereCollider sphereCollider = interActiveObject.GetComponent<SphereCollider>();
                if (sphereCollider)
                {
                    sphereCollider.enabled = true;
                }
            }
        }

        #region IEnumrators
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            // Runs whichever callback was stored last.
            method();
        }
        IEnumerator PlayAfter()
        {
            // Waits for the step current at the start; from index 5, steps[5] and its instruction
            // are marked, instruction 6 plays and steps[6]'s lists are applied.
            yield return new WaitForSeconds(CurrentStep().timeWait);
            ListInstructionsManager instructions = ListInstructionsManager.instance;
            CurrentStep().stepCompleted = true;
            instructions.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[instructions.currentIndex].completed = true;

            //MOVE TO THE NEXT INSTRUCTION
            instructions.currentIndex++;
            instructions.PalyInstruction(instructions.currentIndex);

            ApplyStepObjects();
        }
        #endregion
    }
}
