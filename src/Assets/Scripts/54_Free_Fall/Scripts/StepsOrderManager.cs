/*
 * Drives the experiment's step sequence: each entry in steps describes one instruction's event
 * type, delay, and the objects to show, hide or make clickable once it is done. Steps are indexed
 * by ListInstructionsManager's currentIndex, which every method reads at the moment it runs.
 * Completion arrives through CompleteTheStep, SetStepCompleted or the timer and drag callbacks,
 * which start PlayAfter. The nextStep event instead marks the step done and applies its objects
 * without delay or advancing the instruction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace FreeFall
{

    [System.Serializable]
    public class StepElments
    {
        public GameObject[] orderElements;
        public int stepIndex;
        public bool completed;
    }
    /// <summary>
    /// One entry per instruction index; timeWait is the delay in seconds before the step's
    /// completion takes effect.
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
        public static StepsOrderManager instance;

        [HeaderAttribute("Inspector Values")]
        public GameObject[] elements;
        public GameObject[] cables;

        public int showResuletIndex;
        public StepOrderElement[] steps;
        public delegate void VoidCallback();
        private VoidCallback method;
        private void Awake()
        {
            instance = this;
            // Starts with the draggable elements' colliders and drag scripts off until a step
            // completes.
            EnableObjects(false);
        }
        
        private void Start()
        {
            // Subscribed in Start and removed in OnDestroy; which SetStepCompleted overload each
            // event binds is fixed by that event's delegate type.
            Template.EventsManager.nextStep += StepCompletedData;
            Template.EventsManager.nextStepOrder3 += SetStepCompleted;
            Template.EventsManager.nextStepOrder1 += SetStepCompleted;
        }

        private void OnDestroy()
        {
            Template.EventsManager.nextStep -= StepCompletedData;
            Template.EventsManager.nextStepOrder3 -= SetStepCompleted;
            Template.EventsManager.nextStepOrder1 -= SetStepCompleted;
        }

        private void Update() {
        }

        public void SetStepCompleted()
        {
            StepCompleted();
        }
        public void SetStepCompleted(int stepIndex)
        {
            // Ignores calls meant for another step or repeated for a finished one, so each step
            // completes once through this path.
            if (Template.ListInstructionsManager.instance.currentIndex == stepIndex
                && steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted == false)
            {
                steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                StepCompleted();
            }
        }
        public void EnableObjects(bool value)
        {
            foreach (var item in elements)
            {
                // Each element needs both a Collider and a DragGameObject component.
                item.GetComponent<Collider>().enabled = value;
                item.GetComponent<Template.DragGameObject>().enabled = value;
            }
        }
        private void ActiveObjects(bool value)
        {
            foreach (var item in steps[Template.ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                item.SetActive(value);
            }
        }

        public void ActiveCableDrag(bool value)
        {
            foreach (var item in cables)
            {
                // Unlike BallControls, value is stored as given, so true blocks the cables.
                item.GetComponent<Template.DragGameObject>().blockDrag = value;
            }
        }
        public void ReActiveDrag()
        {
            foreach (var item in cables)
            {
                item.GetComponent<Template.DragGameObject>().blockDrag = false;
            }
        }
        public void CompleteTheStep(EventStepType eventStep)
        {
            // Events for any other step type are ignored.
            if (steps[Template.ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                StepCompleted();
            }
        }

        public bool CheckTheCurrentStep(EventStepType eventStepType)
        {
            if (steps[Template.ListInstructionsManager.instance.currentIndex].eventStepType == eventStepType)
                return true;
            else
                return false;
        }

        public void WaitForTimerCompleted()
        {
            StepCompleted();
            // The timer panel hides at once, while the step itself completes after timeWait.
            Template.UIReferences.instance.timerPanel.SetActive(false);
        }

        public void ItemsDragged()
        {
            StepCompleted();
            Template.UIReferences.instance.timerPanel.SetActive(false);
        }

        protected void StepCompleted()
        {
            StartCoroutine(PlayAfter());
        }

        IEnumerator PlayAfter()
        {
            // Step switching is disabled for the wait and restored afterwards, when EventsManager
            // exists.
            if (Template.EventsManager.instance)
                Template.EventsManager.instance.DisableSwitchStepsOrder();

            // The delay is taken from the step that is current when the coroutine starts; the
            // later lines read the index again.
            yield return new WaitForSeconds(steps[Template.ListInstructionsManager.instance.currentIndex].timeWait);

            if (Template.EventsManager.instance)
                Template.EventsManager.instance.EnableSwitchStepsOrder();

            steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            Template.ListInstructionsManager.instance.instructionsLanguages[Template.SettingsManager.instance.LanguageIndex].instructions[Template.ListInstructionsManager.instance.currentIndex].completed = true;
            // The object updates below read currentIndex after PalyNextInstruction, so they use
            // whatever index it leaves.
            Template.ListInstructionsManager.instance.PalyNextInstruction();

            EnableObjects(true);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }
        private void StepCompletedData()
        {
            // Same object updates as PlayAfter, but immediate, and without marking the instruction
            // or playing the next one.
            steps[Template.ListInstructionsManager.instance.currentIndex].stepCompleted = true;

            EnableObjects(true);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();

        }
        private void InActiveObjects()
        {
            foreach (var item in steps[Template.ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                item.SetActive(false);
            }
        }
        private void InterActiveObjects()
        {
            // All experiment objects are turned off first, and they stay off once the instruction
            // list is Completed.
            Template.ListExperimentObjects.instance.ActiveObjects(false);

            if (Template.ListInstructionsManager.instance.Completed)
                return;
                
            foreach (var item in steps[Template.ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                // GetComponent<Collider> returns only one collider per object, so objects with
                // several also need the sphere pass below.
                item.GetComponent<Collider>().enabled = true;
            }
            // for handling activating in sphreColliders
            foreach (var item in steps[Template.ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider c;
                if ((c = item.GetComponent<SphereCollider>()))
                {
                    c.enabled = true;
                }
            }
        }

    }
}   
