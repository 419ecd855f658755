/*
 * Fills a container while it sits in the trigger named CheckerTrigger, then hands control back to
 * the tap. Entering that trigger turns on FillEmptyLiquid incrementing and calls StartFill(0.81f).
 * A coroutine then waits for LiquidContainer.FillAmountPercent to reach 0.8. When it does, it
 * swaps the tap sounds, shows a close-tap alert, marks the TapKey open so its next click closes
 * it, and turns this collider off so filling can't restart.
 */
using Liquid;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Evaporation_condensation
{
    public class FillWater : MonoBehaviour
    {
        FillEmptyLiquid filling;
        LiquidContainer fillValue;
        public GameObject tapKey;

        bool showOneShot;
        bool completeFillBeaker;

        void Awake()
        {
            filling = GetComponent<FillEmptyLiquid>();
            fillValue = GetComponent<LiquidContainer>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "CheckerTrigger")
            {
                filling.startIncrment = true;
                filling.StartFill(0.81f);
                StartCoroutine(ShowMessage());
            }  
        }

      
        private void OnTriggerExit(Collider other)
        {
            // This runs for any collider that leaves, not only CheckerTrigger.
            filling.startIncrment = false;
        }

        IEnumerator ShowMessage()
        {
            yield return new WaitUntil(() => fillValue.FillAmountPercent >= 0.8f);
            tapKey.GetComponent<TapKey>().waterInSound.Stop();
            tapKey.GetComponent<TapKey>().waterSound.Play(); 
            MessageRobot.instance.ShowTextMessageWithSize("AlertCloseTapAfterDone", false, 4, MessageSize.Samll);
            tapKey.GetComponent<TapKey>().IsOpen = true;
            tapKey.GetComponent<Collider>().enabled = true;
            this.gameObject.GetComponent<Collider>().enabled = false;
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
        }
    }
}
