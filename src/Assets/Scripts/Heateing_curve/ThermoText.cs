/*
 * Drives a thermometer readout: while startTimer is set and play is unpaused, each frame derives a
 * temperature from the shared timer's remaining time, shows it, enables steam above 66 and bubbles
 * above 99, and stops at 100.
 */
using Template;
using TMPro;
using UnityEngine;

namespace Heateing_Curve
{
    public class ThermoText : MonoBehaviour
    {
        public static ThermoText instance;

        public TextMeshPro thermoText;
        public GameObject waterBubels;
        public GameObject steam;
        public bool startTimer;
        private float temp, num = 6.6f;

        void Start()
        {
            instance = this;
        }

        public void Update()
        {
            if (PauseManager.instance.isPaused) { return; }

            if (startTimer)
            {
                if (temp < 100)
                {
                    // With num 6.6, 600 seconds remaining gives 6.6 × (10 − 3) = 46.2, and 180
                    // seconds or less clamps to 0.
                    temp = Mathf.Max(0, num * (Template.Timer.instance.timeRemaining / 60 - 3));
                    thermoText.text = temp.ToString("0.00 °C");
                    if (temp > 66)
                    {
                        steam.SetActive(true);
                    }

                    if (temp > 99)
                    {
                        waterBubels.SetActive(true);
                    }
                    if (temp >= 100)
                    {
                        // Clearing the flag freezes the readout at 100.
                        startTimer = false;
                        thermoText.text = 100.ToString("0 °C");
                    }
                }
            }

        }
    }
}
