/*
 * Turns off the burner flame and the candle flame during the shutdown step, step index 10. Each
 * method sets a flag that ExperimentManager.AllTurnOff checks.
 */
using Template;
using UnityEngine;

namespace Thermal_conductivity
{
    public class TurnOffEvent : MonoBehaviour
    {
        public BunsenBurner bunsenBurner;
        public AudioSource audio;
        public GameObject key;
        public GameObject fireCandle, candle;
        public bool bunsenOff, candleOff;

        public void TurnOffFire()
        {
            // Acts only while the burner is burning and only on step 10; outside those conditions
            // it does nothing.
            if (bunsenBurner.isFiring && ListInstructionsManager.instance.currentIndex == 10)
            {
                bunsenBurner.fireFlame.SetActive(false);
                audio.Stop();
                // Disables the key's collider so the burner cannot be switched again. The burner's
                // own isFiring flag is left unchanged.
                key.GetComponent<Collider>().enabled = false;
                bunsenOff = true;

            }
        }
        public void TurnOffCandle()
        {
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                // Hides the flame and resets the candle highlight to rule 0 and state 0 before
                // deactivating that state.
                fireCandle.SetActive(false);
                candle.GetComponent<HighlightObject>().IndexI = 0;
                candle.GetComponent<HighlightObject>().IndexJ = 0;
                candle.GetComponent<HighlightObject>().SetObjectInActive(0);
                candleOff = true;

            }
        }
    }
}
