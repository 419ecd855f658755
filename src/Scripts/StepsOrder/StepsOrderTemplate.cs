/*
 * Sequences experiment steps alongside ListInstructionsManager, whose currentIndex selects the
 * active StepOrderElement. Completing a step disables step switching, then waits the step's
 * timeWait through a CorotinePause, or only to the end of the frame. It then marks the step and
 * its instruction completed, advances currentIndex, plays the next instruction, and applies that
 * step's object changes. StepCompletedData applies the current step's objects and events without
 * advancing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    /// <summary>
    /// Per-step settings: the delay before advancing, the objects to show, hide or make clickable,
    /// and events fired when the step's data is applied or when running without instructions.
    /// </summary>
    [System.Serializable]
    public class StepOrderElement
    {
        public string eventStepType;
        public bool stepCompleted;
        public float timeWait;
        public GameObject[] activeObjects;
        public GameObject[] InActiveObjects;
        public GameObject[] interActiveObjects;
        public DragGameObject[] blockdrag;
        public DragGameObject[] unblockDrag;
        public UnityEvent OnStepCompleted;
        public UnityEvent OnActiveStepWithoutInstructions;

    }
    public class StepsOrderTemplate : MonoBehaviour
    {
        public static StepsOrderTemplate instance;

        [Header("Inspector Values")]
        public int showResuletIndex;

        public StepOrderElement[] steps;

        public UnityEvent OnStepCompleted;

        /// <summary>
        /// Callback stored by the three-argument SetStepCompleted and run by ApplyAfter. A later
        /// call replaces it.
        /// </summary>
        VoidCallback method;

        /// <summary>
        /// StepCompleted sets its time to the current step's timeWait before each start; when it
        /// elapses, its callback runs PlayAfter.
        /// </summary>
        private CorotinePause corotine;

        private void Awake()
        {
            instance = this;
        }
        void Start()
        {
            // These static events are unsubscribed in OnDestroy, so a destroyed instance stops
            // receiving them.
            EventsManager.nextStep += StepCompletedData;
            EventsManager.nextStepOrder3 += SetStepCompleted;
            EventsManager.nextStepOrder1 += SetStepCompleted;
           

            corotine = new CorotinePause(steps[ListInstructionsManager.instance.maxIndex].timeWait, () =>
            {
                StartCoroutine(PlayAfter());

            });
            corotine.StartEvents();
        }


        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
            EventsManager.nextStepOrder3 -= SetStepCompleted;
            EventsManager.nextStepOrder1 -= SetStepCompleted;
            corotine.OnDestroyEvents();
        }

        // Update is called once per frame
        void Update()
        {
          
        }
        

        public void SetStepCompleted()
        {
            StepCompleted();
        }
        

        public void SetStepCompleted(int stepIndex)
        {
           
            // Ignored unless stepIndex is the current step and that step is not yet completed, so
            // repeated calls for one step advance only once.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && !steps[ListInstructionsManager.instance.currentIndex].stepCompleted)
            {
                steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;

                StepCompleted();
            }

        }
        

        /// <summary>
        /// Checks only that stepIndex is current, not stepCompleted, then runs method activeAfter
        /// seconds later while the step advances.
        /// </summary>
        public void SetStepCompleted(int stepIndex ,int activeAfter, VoidCallback method )
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex )
            {
                this.method = method;

                StepCompleted();

                StartCoroutine(ApplyAfter(activeAfter));
            }
        }

        public void ApplyCurrent()
        {
            StepCompletedData();
        }
       
        public void ApplayEventWithoutInstruction()
        {
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction)
            {
                steps[ListInstructionsManager.instance.currentIndex].OnActiveStepWithoutInstructions.Invoke();
            }
        }

        protected void ActiveObjects(bool value)
        {
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                item.SetActive(value);
            }
           
        }

        protected void InActiveObjects()
        {
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                item.SetActive(false);
            }
        }

        /// <summary>
        /// Example: a timeWait of 2 starts a 2 s pause whose callback runs PlayAfter. A timeWait of
        /// 0 or less runs PlayAfter at the end of this frame.
        /// </summary>
        protected void StepCompleted()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }

            corotine.time = steps[ListInstructionsManager.instance.currentIndex].timeWait;
            if (corotine.time >0)
            {
                corotine.StartCorotinePause();
            }
            else
            {
                
                StartCoroutine(PlayAfter());
            }

           
        }

        
       
        /// <summary>
        /// Marks the previous step completed, except at index 0, then applies the current step's
        /// objects and fires its events without changing currentIndex.
        /// </summary>
        protected void StepCompletedData()
        {

          
            if (ListInstructionsManager.instance.currentIndex != 0)
            {
                steps[ListInstructionsManager.instance.currentIndex-1].stepCompleted = true;
            }


            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
            steps[ListInstructionsManager.instance.currentIndex].OnStepCompleted.Invoke();
            OnStepCompleted.Invoke();
           
          
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction)
            {
                steps[ListInstructionsManager.instance.currentIndex].OnActiveStepWithoutInstructions.Invoke();
            }


        }
      
        protected void InterActiveObjects()
        {

            // All experiment objects are first made non-interactive. Once the instruction list is
            // Completed, none are re-enabled.
            ListExperimentObjects.instance.ActiveObjects(false);

            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
           
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var temp = item.GetComponent<Collider>();
                if (temp)
                    temp.enabled = true;
            }

            // GetComponent<Collider> returns only one collider, so this loop also enables a
            // SphereCollider on objects where that returned collider is a different type.
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                var temp = item.GetComponent<SphereCollider>();
                if (temp)
                    temp.enabled = true;
            }
        }


        IEnumerator ApplyAfter(float time)
        {

            yield return new WaitForSeconds(time);
            method();
        }

        IEnumerator PlayAfter()
        {

            // Waiting for the end of the frame lets the current frame's other handlers run before
            // the index advances.
            yield return new WaitForEndOfFrame();
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            // The step and its instruction are marked at the old index before currentIndex is
            // incremented, so PalyInstruction and the object updates below act on the next step.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.OtherLanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();

        }

        public delegate void VoidCallback();
    }
}
