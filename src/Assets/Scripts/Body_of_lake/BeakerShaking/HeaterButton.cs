/*
 * Handles the 3D heater switch. Awake routes the button's SwitchEvent to HeaterKey, which stops
 * heating whenever the button reports that it is not clicked. A mouse press marks the button
 * clicked and then acts on the current instruction index. At index 4 it shows a robot alert. At
 * index 10 it turns heating on through HeatWater, resets the timer, enables both timer buttons,
 * lights the indicator green and completes the step. At index 12 it stops heating, lights the
 * indicator yellow, returns to the main camera and completes the step.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Heateing_Curve
{
    [System.Serializable]
    public class HeaterButton : MonoBehaviour
    {
        public static HeaterButton instance;

        [SerializeField]
        private HeatWater hotWater;

        [SerializeField]
        private Button3D heatButton;
        
        [SerializeField]
        private Button timerButton;

        [SerializeField]
        private Button timerButtonEN;

        [SerializeField]
        private AudioSource buttonSound;

        public GameObject lighter;

        private bool showRobotMsg;

        private void Awake()
        {
            heatButton.SwitchEvent.AddListener(() => HeaterKey());
        }

        public void HeaterKey()
        {
            if (!heatButton.isClicked)
            {
                // Clearing IsStartHeat keeps HeatWater.Temperatur from recording any further
                // heated readings.
                hotWater.IsStartHeat = false;
                hotWater.startTimer = false;
            }
        }

        private void OnMouseDown()
        {
            heatButton.isClicked = true;
            if (ListInstructionsManager.instance.currentIndex == 4)
            {
                // showRobotMsg is set and cleared within the same call, so the alert appears on
                // every press made while the index is 4.
                showRobotMsg = true;

                if (showRobotMsg && heatButton.isClicked)
                {
                    MessageRobot.instance.ShowTextMessageWith("AlertGazButtonMesssage", false, 4f);
                    showRobotMsg = false;
                }
            }

            if (ListInstructionsManager.instance.currentIndex == 10 && heatButton.isClicked)
            {
                timerButton.interactable = true;
                timerButtonEN.interactable = true;
                lighter.GetComponent<Renderer>().material.color = Color.green;
                buttonSound.Play();
                HeatWater.instance.WaterTemp();
                Template.Timer.instance.RestTime();
                XAPISender.instance.SendLRSEvent("Turned heater on", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
                StepsOrderManager.instance.SetStepCompleted();
            }

            if (ListInstructionsManager.instance.currentIndex == 12 && heatButton.isClicked)
            {
                lighter.GetComponent<Renderer>().material.color = Color.yellow;
                hotWater.IsStartHeat = false;
                hotWater.startTimer = false;
                buttonSound.Play();
                EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
                XAPISender.instance.SendLRSEvent("Turned heater off", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
                StepsOrderManager.instance.SetStepCompleted();
            }
        }
    }
}
