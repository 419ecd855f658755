/*
 * Walks an experiment through its steps. Each entry in steps is indexed by the shared
 * ListInstructionsManager currentIndex and names the event type that completes it and the objects
 * to show, hide and make clickable. The SetStepCompleted overloads check an incoming event or
 * index against the current step and start PlayAfter. PlayAfter waits, records completion,
 * advances currentIndex, plays the next instruction and applies that new step's object lists.
 * Event subscriptions made in Start are removed in OnDestroy.
 */
using EvvitiaTemplate;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace FluidFlow
{
    /// <summary>
    /// Settings for one step. timeWait is in seconds. The object arrays are applied when this step
    /// becomes current, or when nextStep fires while it is current.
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

        public delegate void VoidCallback();
        VoidCallback method;

        [Header("Inspector Values")]
        public int showResuletIndex;
        public StepOrderElement[] steps;


        private void Awake()
        {
            instance = this;
        }
        private void Start()
        {
            // nextStep reapplies the current step's object lists without advancing. The other two
            // events go through the parameterless SetStepCompleted.
            EventsManager.nextStep += StepCompletedData;
            EventsManager.nextStepOrder3 += SetStepCompleted;
            EventsManager.nextStepOrder1 += SetStepCompleted;
        }

        void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
            EventsManager.nextStepOrder3 -= SetStepCompleted;
            EventsManager.nextStepOrder1 -= SetStepCompleted;

        }

        // Update is called once per frame
        void Update()
        {

        }
        /// <summary>
        /// Marks the step done in both records, unlike StepCompleted. It does not advance
        /// currentIndex, wait, or update any objects.
        /// </summary>
        public void SetStepCompletedWithOutSkip(EventStepType eventStep)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            }
            


        }

        /// <summary>
        /// Both sides of the comparison read the same step, so this always completes the current
        /// step.
        /// </summary>
        public void SetStepCompleted()
        {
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

        public void SetStepCompleted(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }

        public void SetStepCompleted(EventStepType eventStep, int stepIndex)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                if (ListInstructionsManager.instance.currentIndex == stepIndex)
                {
                    StepCompleted();
                }

            }

        }




        /// <summary>
        /// The callback is kept in the shared method field and runs activeAfter seconds after this
        /// call, overlapping the PlayAfter delay. If another call arrives before it fires, the
        /// stored callback is replaced.
        /// </summary>
        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep)
            {
                if (ListInstructionsManager.instance.currentIndex == stepIndex)
                {
                    this.method = method;
                    StepCompleted();

                    StartCoroutine(ApplyAfter(activeAfter));


                }

            }
        }

        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }
        void ActiveObjects(bool value)
        {
            foreach(GameObject g in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                g.SetActive(value);
            }
        }

        void InActiveObjects()
        {
            foreach (GameObject g in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                g.SetActive(false);
            }
        }

        void StepCompleted()
        {
            StartCoroutine(PlayAfter());
        }

        /// <summary>
        /// Applies the current step's object lists immediately. It does not wait or move
        /// currentIndex.
        /// </summary>
        void StepCompletedData()
        {
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();


        }

     

        void InterActiveObjects()
        {
            // This runs on every call. When the instruction list reports Completed, no step
            // colliders are enabled.
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }

            foreach (GameObject g in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider c = g.GetComponent<Collider>();
                if(c)
                {
                    c.enabled = true;
                   
                }
            }

            // GetComponent<Collider> returns only one collider per object, so this second pass
            // enables a SphereCollider that the first pass may have left disabled.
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

            if(EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }




            // The delay is two waits of timeWait each. For example, timeWait 1.5 gives 1.5 s with
            // switching disabled, then 1.5 s more before the step is recorded, for 3 s in total.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;

            // After this increment, every steps lookup below refers to the next step, so its lists
            // are applied rather than the finished step's.
            ListInstructionsManager.instance.currentIndex++;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();

            InterActiveObjects();

        }
    }
}
