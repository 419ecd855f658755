/*
 * Lets the cup be dragged into place and report its step, and reacts to thermometer starts: at
 * instruction 8 or 12, the first reading switches the collider off after waitTime. ChangeTemp,
 * called by the ball when it enters, applies newTemp through CurrentTemp.
 */
using System.Collections;
using UnityEngine;

using Template;
namespace SpecificHeatMeasurement85
{
    public class Cup : MonoBehaviour
    {
        [SerializeField] Temperature.ThermoText thermoText;
        [SerializeField] float newTemp;
        [SerializeField] float waitTime;
        new Collider collider;
        FixObject fixObject;
        Temperature.CurrentTemp currentTemp;
        StepDataArray stepDataArray;
        DragGameObject dragGameObject;
        ClampDragObjects clampDragObjects;
        bool firstRead = true;
        private void Awake()
        {
            collider = GetComponent<Collider>();
            fixObject = GetComponent<FixObject>();
            currentTemp = GetComponent<Temperature.CurrentTemp>();
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<DragGameObject>();
            clampDragObjects = GetComponent<ClampDragObjects>();
        }

        void Start()
        {
            fixObject.objectFixedEvent.AddListener(AfterFixed);
            thermoText.onStart.AddListener(AfterTemp);

        }
        void AfterTemp()
        {
            // firstRead lets only the first of these readings act. With a reading at 8, the
            // collider goes off after waitTime, and a later reading at 12 does nothing.
            int index = ListInstructionsManager.instance.currentIndex;
            if (index == 8 || index == 12)
                StartCoroutine(ChangeTempPro());

        }
        void AfterFixed()
        {
            // Stops clamping and dragging before reporting, so the placed cup stays where it was
            // fixed.
            clampDragObjects.enabled = false;
            dragGameObject.blockDrag = true;
            NextStep();
        }
        private void NextStep()
        {

            // The second getStepData call returns the element just reported, so isEnd lands on it.
            var stepData = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }

        public void ChangeTemp()
        {
            currentTemp.SetTempDeff(newTemp);
        }

        IEnumerator ChangeTempPro()
        {

            if (firstRead)
            {
                firstRead = false;

                yield return new WaitForSeconds(waitTime);
                collider.enabled = false;
            }
        }
    }
}
