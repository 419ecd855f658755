/*
 * Handles the ball's path through the experiment by trigger name and by the fix event. Entering
 * the otherName object once unlocks that object's drag and lowers the first beaker. The fix event
 * records the weight once, reports the step as passed and later releases the ball through the
 * ResetValue pause. Entering the weight object opens the input fields. Entering the cup heats it,
 * lowers the second beaker and cup liquids, and focuses the camera until the FocusCam pause
 * reports the step.
 */
using TMPro;
using UnityEngine;
using Template;
namespace SpecificHeatMeasurement85
{
    public class Ball : MonoBehaviour
    {
        [SerializeField] string otherName;
        [SerializeField] string weightName;
        [SerializeField] string cupName;
        [SerializeField] FillingSolotion waterLiquedB1;
        [SerializeField] FillingSolotion waterLiquedB2;
        [SerializeField] FillingSolotion waterLiquedCup;
        [SerializeField] TextMeshProUGUI weightNumber;
        [SerializeField] Cup cup;
        [SerializeField] GameObject inputFieldAr, inputFieldEn;
        [SerializeField] float waitTime;
        /// <summary>
        /// The new modifier hides the inherited Component.collider member behind this cached one.
        /// </summary>
        new Collider collider;
        FixObject fixObject;
        StepDataArray stepDataArray;
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        ClampDragObjects clampDragObjects;
        SpoonCollector.WeightForMaterial weightForMaterial;
        CorotinePause corotinePause;
        CorotinePause corotinePause1;
        bool isWeigt;
        bool isFocus;
        bool putInBeasker;
        private void Awake()
        {
            collider = GetComponent<Collider>();
            fixObject = GetComponent<FixObject>();
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            clampDragObjects = GetComponent<ClampDragObjects>();
            weightForMaterial = GetComponent<SpoonCollector.WeightForMaterial>();
            // Each pause pairs waitTime with one callback, and StartEvents in Start and
            // OnDestroyEvents in OnDestroy bracket their use.
            corotinePause = new CorotinePause(waitTime, FocusCam);
            corotinePause1 = new CorotinePause(waitTime, ResetValue);
        }

        void Start()
        {
            fixObject.objectFixedEvent.AddListener(GoNextStep);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
        }

        private void OnTriggerEnter(Collider other)
        {
            // putInBeasker limits this branch to the first entry. The cup and weight branches have
            // no such flag, but each one disables this collider.
            if (other.name.Equals(otherName) && !putInBeasker)
            {
                putInBeasker = true;
                clampDragObjects.enabled = false;
                other.GetComponent<DragGameObject>().blockDrag = false;
                waterLiquedB1.Decrease(68);
            }
            else if (other.name.Equals(cupName))
            {
                // Both colliders are switched off so the ball and cup stop triggering each other.
                collider.enabled = false;
                other.GetComponent<Collider>().enabled = false;
                SoundSceneManager.instance.PlayClip(1);
                cup.ChangeTemp();
                waterLiquedB2.Decrease(82.5f);
                waterLiquedCup.Decrease();
                if (!isFocus)
                {
                    FPSManager.instance.cameraMove.GetComponent<CameraFucosOnObject>().FocusOn(0);
                    corotinePause.StartCorotinePause();
                }


            }
            else if (other.name.Equals(weightName))
            {
                InteractionTools.instance.ActiveAll();
                collider.enabled = false;
                other.GetComponent<BoxCollider>().enabled = false;
                inputFieldAr.SetActive(true);
                inputFieldEn.SetActive(true);
            }

        }

        private void GoNextStep()
        {
            // isWeigt makes the weighing run once even if the fix event repeats. The reading is
            // shown to one decimal, so 12.34 appears as 12.3.
            if (!isWeigt)
            {
                isWeigt = true;
                repostionObject.enabled = false;
                dragGameObject.blockDrag = true;
                clampDragObjects.enabled = false;
                collider.enabled = false;
                weightNumber.text = weightForMaterial.weight.ToString("f1");
                corotinePause1.StartCorotinePause();
                NextStep(true);
            }
        }

        void ResetValue()
        {
            weightNumber.text = "0.00";
            repostionObject.enabled = true;
            dragGameObject.blockDrag = false;
            // Moves the ball up one level, to its parent's parent.
            transform.SetParent(transform.parent.parent);
        }

        private void NextStep(bool isPass)
        {
            // getStepData is called twice, and both calls return the same element, because the
            // array only moves past an element already marked isEnd. The flag therefore lands on
            // the step just reported, and the next lookup moves on.
            var stepData = stepDataArray.getStepData();
            if (isPass)
                StepsOrderManager.instance.PlayNext(stepData.eventStepType, stepData.stepIndex);
            else
                StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }

        void FocusCam()
        {
            FPSManager.instance.cameraMove.GetComponent<CameraFucosOnObject>().FocusOff();
            NextStep(false);
        }





    }
}
