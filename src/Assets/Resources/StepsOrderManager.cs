/*
 * Singleton that moves through steps indexed by ListInstructionsManager.instance.currentIndex. The
 * SetStepCompleted overloads accept a completion only when the current step's event type matches
 * and, where an index is given, the index matches as well. An accepted completion waits the step's
 * timeWait, marks the step and its instruction in the current language as completed, advances
 * currentIndex, plays the next instruction and applies the new step's object lists.
 * StepCompletedData, which is hooked to EventsManager.nextStep, and StepCompeletedTimer mark and
 * apply the current step without advancing.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Template;

namespace ReactionsOfMetal
{
    public class StepsOrderManager : MonoBehaviour
    {

        public static StepsOrderManager instance;
        [Header("Inspector Values")]
        public int showResuletIndex;



        /// <summary>
        /// One entry per instruction, indexed by currentIndex, so it must cover every index that
        /// currentIndex reaches.
        /// </summary>
        public StepOrderElement[] steps;

        public delegate void VoidCallback();
        /// <summary>
        /// Holds the callback from the most recent four-argument SetStepCompleted. A newer call
        /// replaces it before an earlier ApplyAfter fires, so that earlier wait runs the newer
        /// callback.
        /// </summary>
        VoidCallback method;


        void Awake()
        {
            instance = this;
        }

        // Start is called before the first frame update


        void Start()
        {
            // Subscribed in Start and removed in OnDestroy, so the static event doesn't keep
            // calling a destroyed manager.
            EventsManager.nextStep += StepCompletedData;
        }

        void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;
        }


        // Update is called once per frame
        void Update()
        {

        }

        public void SetStepCompleted()
        {
            // This compares the current step's type with CurrentEvventType, which reads the same
            // value, so the check passes for whatever step is current.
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
            // Both type and index have to match. For example, with currentIndex 3, a call passing
            // stepIndex 4 is ignored.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep &&
                ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }


        public void SetStepCompleted(EventStepType eventStep, int stepIndex, int activeAfter, VoidCallback method)
        {
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStep &&
           ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // StepCompleted and ApplyAfter start at the same moment. For example, with
                // activeAfter 2 and timeWait 1, the step advances after one second and method runs
                // after two.
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));

            }

        }

        public EventStepType CurrentEvventType()
        {
            return steps[ListInstructionsManager.instance.currentIndex].eventStepType;
        }

        void ActiveObjects(bool value)
        {
            // Acts on whichever step currentIndex names at the time of the call. After PlayAfter
            // increments the index, that is the new step.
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
            // Completion is delayed through a coroutine so that the step's timeWait can pass
            // before anything changes.
            StartCoroutine(PlayAfter());


        }

        void StepCompletedData()

        {
            // Marks the current step and applies its object lists without advancing the index or
            // updating the instruction list.
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();


        }


        void InterActiveObjects()
        {
            // First deactivates the experiment's listed objects, then enables the colliders of
            // this step's interactive objects.
            ListExperimentObjects.instance.ActiveObjects(false);

            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                Collider col = item.GetComponent<Collider>();
                if (col)
                {
                    col.enabled = true;
                }
            }

            // GetComponent<Collider> returns only one collider of any kind. This second pass
            // enables a SphereCollider even when it wasn't the one found first.
            foreach (var item in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                SphereCollider col = item.GetComponent<SphereCollider>();
                if (col)
                {
                    col.enabled = true;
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
            // timeWait is read before the wait, and currentIndex is read again afterward, so a
            // change in the meantime marks whichever step is current at that point.
            yield return new WaitForSeconds(steps[ListInstructionsManager.instance.currentIndex].timeWait);
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].
            instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            // The index is advanced before PalyInstruction and the object lists run, so they act
            // on the next step.
            ListInstructionsManager.instance.currentIndex++;

            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();

        }

        public void StepCompeletedTimer(EventStepType eventStepType)
        {
            // Same type check as SetStepCompleted, but the step is marked and applied at once,
            // without a delay and without advancing currentIndex.
            if (steps[ListInstructionsManager.instance.currentIndex].eventStepType == eventStepType)
            {
                steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
                ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].
                instructions[ListInstructionsManager.instance.currentIndex].completed = true;
                ActiveObjects(true);
                InActiveObjects();
                InterActiveObjects();

            }
        }

    }
}
