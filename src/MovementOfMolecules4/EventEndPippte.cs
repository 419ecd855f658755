/*
 * Completes the current step once two pipette objects have both worked through all of their rules,
 * and shows the timer objects when the step order reaches a Timer step. Each fill event of the
 * pipette on this object starts a short coroutine. It compares both objects' currrentIndex values
 * with their rules lengths. When both match, it reports the step from this object's StepDataArray
 * and marks the current entries of both arrays as ended. A separate listener on the manager's
 * stepComplet event activates Timer and TimerEvent.
 */
namespace MovementOfMolecules4
{
    using System.Collections;
    using Pippet;
    using UnityEngine;
    using UnityEngine.Events;

    public class EventEndPippte : MonoBehaviour
    {
        [SerializeField] private GameObject Timer;
        [SerializeField] private GameObject TimerEvent;
        [SerializeField] private EmptyPippetObject otherEmptyPippetObject;
        [SerializeField] private float waitTime;
        [SerializeField] private StepDataArray otherStepDataArray;
        private EmptyPippetObject emptyPippetObject;
        private StepDataArray stepDataArray;
        private bool doneTimer;

        private void Awake()
        {
            // Both components are read from this same GameObject, and Start uses them at once, so
            // both must be present.
            emptyPippetObject = GetComponent<EmptyPippetObject>();
            stepDataArray = GetComponent<StepDataArray>();
        }

        private void Start()
        {
            emptyPippetObject.fill.AddListener(() =>
            {
                GoCheckEndColor();
            });
            StepsOrderManager.instance.stepComplet.AddListener(StartTimer);
        }

        public void GoCheckEndColor()
        {
            StartCoroutine(CheckEndColor());
        }

        private IEnumerator CheckEndColor()
        {
            // The wait resumes on a later frame, so the comparison sees index values set after the
            // fill event has returned.
            yield return new WaitForSeconds(0.001f);
            // Both pipettes must be finished. For example, with 3 rules each, the step advances
            // only when both currrentIndex values are 3.
            if (emptyPippetObject.currrentIndex == emptyPippetObject.rules.Length && otherEmptyPippetObject.currrentIndex == otherEmptyPippetObject.rules.Length)
            {
                NextStep();
            }
        }

        private void NextStep()
        {

            StepData stepData = stepDataArray.GetStepData();
            // The manager ignores this call unless both the event type and the step index match
            // its current step. The isEnd flags below are set either way.
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);

            // Setting isEnd makes the next GetStepData call on each array move to its next entry,
            // unless that entry is already the last.
            stepDataArray.GetStepData().isEnd = true;
            otherStepDataArray.GetStepData().isEnd = true;
        }

        private void StartTimer()
        {
            if (StepsOrderManager.instance.CurrentEvventType() != EventStepType.Timer)
            {
                return;
            }
            // stepComplet fires after every step, so doneTimer limits the activation to the first
            // time the current step is a Timer step.
            if (doneTimer)
            {
                return;
            }
            Timer.SetActive(true);
            TimerEvent.SetActive(true);
            doneTimer = true;
        }
    }
}
