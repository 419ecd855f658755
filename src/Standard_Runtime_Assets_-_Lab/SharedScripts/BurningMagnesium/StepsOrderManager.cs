/*
 * Keeps the ordered step list for the experiment, indexed by
 * ListInstructionsManager.instance.currentIndex. Scene scripts ask CheckTheCurrentStep before
 * acting and call a SetStepCompleted overload afterwards. Completion marks the step and waits its
 * timeWait with step switching disabled. It then marks the instruction done, advances the index,
 * plays the next instruction and applies the new step's object lists. StepCompletedData applies
 * the current step's lists without advancing.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace BurningMagnesium
{
    /// <summary>
    /// One entry per instruction index: timeWait is the delay in seconds before advancing, and the
    /// three arrays are shown, hidden, or given enabled colliders when this step becomes current.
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

        public static StepsOrderManager instance;
        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;
        VoidCallback method;

        void Awake()
        {
            // Set in Awake so other scripts can reach it from their Start or trigger callbacks.
            instance = this;
        }
        void Start()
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

        void Update()
        {

        }
        public void SetStepCompleted()
        {
            // CurrentEvventType reads the same element, so the type test always holds and only
            // stepCompleted gates this call. Because PlayAfter sets stepCompleted at once, repeat
            // calls during the wait are ignored.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType() &&
                !steps[ListInstructionsManager.instance.currentIndex].stepCompleted)
                StepCompleted();
        }
        public void SetStepCompleted(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex &&
                !steps[ListInstructionsManager.instance.currentIndex].stepCompleted)
                StepCompleted();
        }
        public void SetStepCompleted(EventStepType eventStep)
        {
            // Unlike the parameterless and index overloads, this overload and the two below do not
            // check stepCompleted.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
                StepCompleted();
        }
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep &&
                ListInstructionsManager.instance.currentIndex == stepIndex)
                StepCompleted();
        }
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep &&
                ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // Only one callback is stored, and a later call replaces it. ApplyAfter runs
                // alongside PlayAfter, so activeAfter counts from now, independent of timeWait.
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
            }

        }
        public bool CheckTheCurrentStep(EventStepType eventStep)
        {
            // Out-of-range indexes, such as one past the last step, return false rather than
            // throwing.
            if (ListInstructionsManager.instance.currentIndex < 0 || ListInstructionsManager.instance.currentIndex >= steps.Length)
                return false;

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
            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                obj.SetActive(value);
            }
        }
        void InActiveObjects()
        {
            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                obj.SetActive(false);
            }
        }
        void StepCompleted()
        {
            StartCoroutine(PlayAfter());
        }
        void StepCompletedData()
        {
            // Applies the current step's lists without advancing the index or playing an
            // instruction.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        void InterActiveObjects()
        {
            // Runs with false before the completed check, so it happens even after all
            // instructions are done.
            ListExperimentObjects.instance.ActiveObjects(false);

            // Once all instructions are completed, the step's colliders are left unchanged.
            if (ListInstructionsManager.instance.Completed)
                return;
            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                // GetComponent returns only the first collider, so the second loop covers a
                // SphereCollider that sits behind another collider type.
                if (obj.GetComponent<Collider>())
                    obj.GetComponent<Collider>().enabled = true;

            }

            foreach (var obj in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                if (obj.GetComponent<SphereCollider>())
                    obj.GetComponent<SphereCollider>().enabled = true;
            }
        }
        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }
        IEnumerator PlayAfter()
        {
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();

            // Set before waiting while step switching is disabled. For example, with timeWait 1.5
            // the index advances 1.5 s after completion.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();

            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            // After the increment, the object lists below belong to the next step rather than the
            // one just completed; completing step 2, for example, shows step 3's activeObjects.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
    }
}
