/*
 * Eases the displayed temperature from 25 toward currentTemp while startDecreaseTemp is on and the
 * game is not paused, showing one decimal place.
 */
using Template;
using TMPro;
using UnityEngine;

namespace Heateing_Curve
{
    public class ThermoTemp : MonoBehaviour
    {
        public TextMeshPro thermoText;
        public float tempReadSpeed;
        public bool startDecreaseTemp;

        float currentDisplayedTemp = 25;

        float updateTemp;

        public float currentTemp;
        private void Awake()
        {
            thermoText.text = currentDisplayedTemp.ToString("00 °C");
        }

        private void Update()
        {
            if (PauseManager.instance.isPaused) { return; }
            if (startDecreaseTemp)
            {
                updateTemp = currentDisplayedTemp - currentTemp;
                // Each frame closes a tempReadSpeed·deltaTime share of the gap. For example,
                // moving from 25 toward 5 at speed 1 with a 0.02 s frame gives 25 − 0.4 = 24.6.
                currentDisplayedTemp -= tempReadSpeed * Time.deltaTime * updateTemp;
                thermoText.text = (Mathf.Round(currentDisplayedTemp * 10) * 0.1f).ToString("0.0 °C");
            }
        }
    }
}
