/*
 * Runs the heating step in order: the beaker must be fixed on top before lighting, and lighting
 * then locks the gas button and reports the step. The thermometer's start at instruction 9 ends
 * heating once. The beaker is reparented under this object, and after timeToNextStep the water
 * animation reverses and the burner is turned off.
 */
using System.Collections;
using UnityEngine;
using Template;
namespace SpecificHeatMeasurement85
{

    public class EventStepFiring : MonoBehaviour
    {

        [SerializeField] Temperature.ThermoText thermoText;
        [SerializeField] Animator animatorWater;
        [SerializeField] FixObject fixObjectForBeaker1;
        [SerializeField] GameObject button;
        [SerializeField] float timeToNextStep;

        StepDataArray stepDataArray;
        BunsenBurner bunsenBurner;
        bool isOnTop = false;
        bool endHeat = false;

        private void Awake()
        {
            stepDataArray = GetComponent<StepDataArray>();
            bunsenBurner = GetComponent<BunsenBurner>();
        }
        void Start()
        {
            bunsenBurner.onFire.AddListener(StartFire);
            fixObjectForBeaker1.objectFixedEvent.AddListener(ChangeOnTop);
            thermoText.onStart.AddListener(EndHeat);

        }

        private void EndHeat()
        {
            if (!endHeat && ListInstructionsManager.instance.currentIndex == 9)
            {
                endHeat = true;
                fixObjectForBeaker1.transform.SetParent(transform);
                StartCoroutine(RemoveSoloution());

            }
        }

        void ChangeOnTop()
        {
            isOnTop = true;
            button.SetActive(true);
            MessageRobot.instance.ShowTextMessageWith("ErrorGazButtonMessage", false, .5f);
        }

        void StartFire()
        {
            // Lighting before the beaker is placed does nothing here, and the burner ignores the
            // lighter while lit, so the flame must go out and be relit.
            if (isOnTop)
            {
                button.SetActive(false);
                bunsenBurner.gazButton.GetComponent<BoxCollider>().enabled = false;
                NextStep();

            }
        }
        private void NextStep()
        {
            var stepData = stepDataArray.getStepData();
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }

        IEnumerator RemoveSoloution()
        {
            yield return new WaitForSeconds(timeToNextStep);
            animatorWater.SetTrigger("back");
            animatorWater.GetComponent<AnimationReplay>().active = false;
            // Forcing isClicked to false makes SwitchGaz take its off branch: offFire fires while
            // the flame is still lit, the flame hides and the key moves back.
            bunsenBurner.gazButton.isClicked = false;
            bunsenBurner.SwitchGaz();
            bunsenBurner.isFiring = false;
            // Returns mute to the sfx setting.
            bunsenBurner.StopSound();
        }







    }
}
