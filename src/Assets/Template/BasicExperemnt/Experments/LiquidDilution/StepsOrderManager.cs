/*
 * Drives step progression for the experiment from an inspector list of steps indexed by
 * ListInstructionsManager.instance.currentIndex. Other scripts report a finished action through a
 * SetStepCompleted overload. When the step type matches the current step (and, for some overloads,
 * the index too), StepCompleted flags it and starts PlayAfter. PlayAfter blocks step switching for
 * the step's timeWait, then advances the index, plays the next instruction and applies the new
 * step's object lists. The nextStep event instead reapplies the current step's lists without
 * advancing.
 */
using UnityEngine;
using Template;
using System.Collections;

namespace SodiumReaction
{
    /// <summary>
    /// Per-step data: the type a completion report must match, the delay before advancing, objects
    /// to show, objects to hide, and objects whose colliders become clickable.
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
        //-------------------- Reference --------------//
        #region Reference
        static public StepsOrderManager instance;
        #endregion
        //----------------------------------------------//

        //-------------------- Inspector Value --------------//
        #region Inspector Value

        [Header("Inspector Values")]
        public int showResuletIndex;
        /// <summary>
        /// Must hold an element for every index currentIndex can reach, since each lookup indexes
        /// it directly.
        /// </summary>
        public StepOrderElement[] steps;

        #endregion
        //---------------------------------------------------//

        //---------------------------------------------------//
        #region  Variable 
        public delegate void VoidCallback();
        /// <summary>
        /// Holds one callback. A later four-argument call replaces it, and any ApplyAfter still
        /// waiting then calls the newer one.
        /// </summary>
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

        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
        }
        private void Update()
        {
        }
        public void SetStepCompleted()
        {
            // CurrentEvventType reads the same element, so this comparison always holds and the
            // current step completes regardless of type.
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
            // Requiring the index as well ignores reports meant for another step that shares the
            // same type.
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
                // The callback fires activeAfter seconds later, independently of PlayAfter's
                // timeWait delay.
                StartCoroutine(ApplyAfter(activeAfter));
            }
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
            // The index is not advanced here; it stays on the finished step until PlayAfter's wait
            // ends.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.Completed = true;
            StartCoroutine(PlayAfter());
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
            // Every experiment object is first made non-interactive; when the instruction list is
            // flagged Completed, nothing is re-enabled.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
            foreach (GameObject g in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider c = g.GetComponent<Collider>();
                if (c)
                {
                    c.enabled = true;
                }
            }
            // GetComponent returns only the first Collider, so this second pass reaches a
            // SphereCollider that is not the object's first collider.
            foreach (GameObject g in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider c = g.GetComponent<SphereCollider>();
                if (c)
                {
                    c.enabled = true;
                }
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
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            // Example: a step with timeWait 3 finishes, and switching is blocked for 3 s. The
            // index then moves to the next step, and that step's objects are shown, hidden and
            // made interactive.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }



        #endregion


    }
}
