/*
 * Handles attaching the digital thermometer. OnFixThrmo acts only at instruction index 8: it sets
 * isTimer, starts ThermoTemp's temperature drift and starts a 9-second CorotinePause. When the
 * pause ends, WaitToDone completes the step and stops the drift. The pause is created in Start and
 * its events are released in OnDestroy, and a mouse press reports a pick-up.
 */
using Template;
using UnityEngine;

namespace Heateing_Curve
{
    public class MoveDigitlThermo : MonoBehaviour
    {
        public static MoveDigitlThermo instance;

        public ThermoTemp thermoTemp;
        public bool isTimer = false;
        public bool isMoveing = false;

        CorotinePause corotinePause;
        void Start()
        {
            instance = this;
            corotinePause = new CorotinePause(9, WaitToDone);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        public void OnFixThrmo()
        {
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                isTimer = true;
                thermoTemp.startDecreaseTemp = true;
                corotinePause.StartCorotinePause();
                XAPISender.instance.SendLRSEvent("Attached the thermometer to his holder", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            }
        }

        private void OnMouseDown()
        {
            XAPISender.instance.SendLRSEvent("Thermometer picked up", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }

        private void WaitToDone()
        {
            StepsOrderManager.instance.SetStepCompleted();
            thermoTemp.startDecreaseTemp = false;
        }
    }
}
