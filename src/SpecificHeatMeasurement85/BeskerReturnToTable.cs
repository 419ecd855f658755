/*
 * Reports the beaker's current step when it is fixed in place, then marks that step ended so the
 * next lookup moves to the following entry.
 */
using Template;
using UnityEngine;

namespace SpecificHeatMeasurement85
{
    public class BeskerReturnToTable : MonoBehaviour
    {
        [SerializeField] FixObject fixObject;
        [SerializeField] float waitTime;
        StepDataArray stepDataArray;

        private void Awake()
        {
            stepDataArray = GetComponent<StepDataArray>();
        }

        void Start()
        {
            fixObject.objectFixedEvent.AddListener(GoNextStep);
        }
        /// <summary>
        /// Re-enables repositioning only while the current step is ReturnFirst100; at any other
        /// step the call does nothing.
        /// </summary>
        public void RepositionUp()
        {

            if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.ReturnFirst100)
                GetComponent<RepostionObject>().enabled = true;
        }

        private void GoNextStep()
        {
            var stepData = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }
        public void BlockDrag(DragGameObject dragGameObject)
        {
            dragGameObject.blockDrag = true;
        }
    }
}
