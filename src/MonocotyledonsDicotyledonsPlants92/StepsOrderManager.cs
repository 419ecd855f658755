/*
 * Drives a step sequence keyed by the instruction list's currentIndex, where each element of steps
 * describes one step. The SetStepCompleted overloads gate a report on the current step's type or
 * index before starting a delayed advance. The advance blocks step switching for the step's
 * timeWait, marks the step and its instruction in the current language completed, moves
 * currentIndex on, plays that instruction and applies the new step's object lists. PlayNext does
 * the same without moving the index, and the nextStep event only marks the step and applies its
 * lists.
 */
using System.Collections;
using UnityEngine;
using Template;
namespace MonocotyledonsDicotyledonsPlants92
{
    /// <summary>
    /// These are per-step settings: the type a report must match, a completion flag, the seconds to
    /// wait before advancing, objects to switch on, objects to switch off, and objects whose
    /// colliders get re-enabled.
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
        private void Awake()
        {
            instance = this;
        }
        void Start()
        {
            // Each subscription added here is removed in OnDestroy, so the static events stop
            // calling a destroyed manager.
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
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == CurrentEvventType())
                StepCompleted();
        }
        /// <summary>
        /// This index-based report runs only when stepIndex is the current one and the step is not
        /// yet marked. It marks the step at once, so a repeat call during the timeWait delay is
        /// ignored.
        /// </summary>
        public void SetStepCompleted(int stepIndex)
        {

            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                if (!steps[ListInstructionsManager.instance.currentIndex].stepCompleted)
                {
                    steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                    StepCompleted();
                }
            }
        }

        public void SetStepCompleted(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                StepCompleted();
            }
        }

        /// <summary>
        /// Both the type and the index must match. For example, with currentIndex 4 and steps[4] of
        /// type Flower, a call (Flower, 3) does nothing.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep && ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }
        /// <summary>
        /// Stores the callback and runs it activeAfter seconds after the call, timed in parallel
        /// with the advance's own timeWait delay.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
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
        /// <summary>
        /// These helpers read the step at currentIndex when they run, so after PlayAfter moves the
        /// index they apply the next step's lists.
        /// </summary>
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

            StartCoroutine(PlayAfter());
        }
        /// <summary>
        /// This handler for the nextStep event marks the current step and applies its lists without
        /// advancing. It switches objects off before on, so an object in both lists ends active,
        /// whereas PlayAfter's order leaves it inactive.
        /// </summary>
        private void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            InActiveObjects();
            ActiveObjects(true);
            InterActiveObjects();


        }

        /// <summary>
        /// Hides the experiment object list first. Then, unless all instructions are done, it
        /// enables colliders on the step's interactive objects. The second pass targets
        /// SphereCollider in case the first collider found on an object is of another type.
        /// </summary>
        private void InterActiveObjects()
        {
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
                return;
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider collider = item.GetComponent<Collider>();
                if (collider)
                    collider.enabled = true;
            }
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider sphereCollider = item.GetComponent<SphereCollider>();
                if (sphereCollider)
                    sphereCollider.enabled = true;
            }
        }

        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }
        /// <summary>
        /// Step switching stays disabled for the whole timeWait. The completed flags are set for
        /// the step being left, and then currentIndex moves on, so steps needs an element for the
        /// index reached after the advance.
        /// </summary>
        IEnumerator PlayAfter()
        {
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        /// <summary>
        /// Finishes the current step without moving currentIndex, and only when its type matches
        /// eventStep.
        /// </summary>
        public void PlayNext(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                StartCoroutine(GoPlayNext());
            }
        }
        IEnumerator GoPlayNext()
        {
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder();
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder();
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();

        }

    }
}
