/*
 * Tracks the current instruction's entry in a steps array indexed by
 * ListInstructionsManager.currentIndex and advances the instructions when a matching event type is
 * reported. The SetStepCompleted overloads compare the step's eventStepType, and sometimes the
 * index, then call StepCompleted, which starts one delayed PlayAfter; stepPending drops repeat
 * reports until that wait ends. PlayAfter marks the step and its instruction complete, increments
 * currentIndex, plays the next instruction and applies the new step's object lists.
 * StepCompletedData, subscribed to EventsManager.nextStep from Start until OnDestroy, applies the
 * same lists without advancing.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace AnimalClassification
{
    public class StepsOrderManager : MonoBehaviour
    {
        //SINGLIGTON
        public static StepsOrderManager instance;
        [Header("Inspector Values")]

        public int showResuletIndex;

        /// <summary>
        /// Entries must line up with instruction indices; only CheckTheCurrentStep checks the range
        /// before indexing.
        /// </summary>
        public StepOrderElement[] steps;
        //TELL WHICH STEP IS COMPLETED
        public void SetStepCompleted()
        {
            // The current step's type is compared with itself here, so this overload completes
            // whatever step is current.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
            {
                //SET COMPLETED
                StepCompleted();
            }
        }
        //APPLY AFTER STEP COMPLETE
        VoidCallback method;
        public delegate void VoidCallback();
        public void SetStepCompleted(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                //SET COMPLETED
                StepCompleted();
            }
        }
        /// <summary>
        /// Also requires the given index to be the current one.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                //SET COMPLETED
                StepCompleted();
            }
        }
        /// <summary>
        /// Example: (type, 3, 2, cb) while currentIndex is 3 advances the step after its timeWait
        /// and runs cb 2 s after the call. ApplyAfter starts even when a pending step makes
        /// StepCompleted return early.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                //SET COMPLETED
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }
        //TELL WHICH EVENT IS PLAYING
        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        //ACTIVE THE OBJECTS
        void ActiveObjects(bool value)
        {

            foreach (GameObject Object in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                Object.SetActive(value);
            }
        }
        //CHECK THE CURRENT STEP
        public bool CheckTheCurrentStep(EventStepType eventStep)
        {
            // Out-of-range indices give false instead of throwing.
            if (ListInstructionsManager.instance.currentIndex < 0 || ListInstructionsManager.instance.currentIndex >= steps.Length)
            {
                return false;
            }
            else if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                return true;
            }
            return false;
        }
        //DISABLE THE OBJECTS
        void InActiveObjects()
        {
            foreach (GameObject InObject in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                InObject.SetActive(false);
            }
        }
        //PLAY THE STEP
        bool stepPending;
        /// <summary>
        /// The first report starts the delayed advance; reports arriving before it finishes are
        /// ignored.
        /// </summary>
        void StepCompleted()
        {
            if (stepPending)
            {
                return;
            }
            stepPending = true;
            StartCoroutine(PlayAfter());
        }
        /// <summary>
        /// Marks the current step complete and applies its lists without changing currentIndex.
        /// </summary>
        void StepCompletedData()
        {
            //SET COMPLETED
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            //ACTIVE THE OBJECTS
            ActiveObjects(true);
            //DISABLE THE OBJECTS
            InActiveObjects();
            //INACTIVE THE OBJECTS
            InterActiveObjects();
        }
        void InterActiveObjects()
        {
            // All experiment objects are deactivated first, then colliders on this step's
            // interActive entries are turned on.
            ListExperimentObjects.instance.ActiveObjects(false);
            foreach(GameObject InActiveObject in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {

                if(InActiveObject.GetComponent<Collider>())
                {
                    InActiveObject.GetComponent<Collider>().enabled = true;
                }
            }
            foreach (GameObject InActiveObject in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                // GetComponent<Collider> returns only the first collider, so this second pass
                // enables a SphereCollider that is not the first one.
                if (InActiveObject.GetComponent<SphereCollider>())
                {
                    InActiveObject.GetComponent<SphereCollider>().enabled = true;
                }
            }
        }
        void Awake()
        {
            instance = this;
           
        }
     
        void Start()
        {
            //SETUP THE EVENT
            EventsManager.nextStep += StepCompletedData;
        }

        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
        }
        private void OnDisable()
        {
            // Deactivating the object stops its running coroutines, so the flag is cleared here;
            // otherwise every later report would be dropped.
            stepPending = false;
        }
        void Update()
        {
        }

        #region IEnumrators
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }
        IEnumerator PlayAfter()
        {
            // The wait uses the timeWait of the step current at the start, but the lines below
            // read currentIndex again after the wait.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            stepPending = false;
            //SET COMPLETED
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            // The matching instruction is also flagged in the instruction list for the current
            // language index.
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;

            //INCREMENT THE CURRENT INSTRUACTION INDEX
            ListInstructionsManager.instance.currentIndex++;
            //PLAY THE INSTRUCTION
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);

            //ACTIVE THE OBJECTS
            ActiveObjects(true);
            //DISABLE THE OBJECTS
            InActiveObjects();
            //INACTIVE THE OBJECTS
            InterActiveObjects();
        }
        #endregion
    }
}
