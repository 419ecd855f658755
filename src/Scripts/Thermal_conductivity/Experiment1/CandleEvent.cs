/*
 * Lights a candle when the object named candleName enters its trigger, then shows it slowly
 * melting. On a single ignition it completes step stepIndex, switches the candle's highlight to
 * its first rule, repositions the tools, and starts MeltCandle. The isFiring flag blocks any
 * ignition after the first.
 */
using System.Collections;
using DG.Tweening;
using Template;
using UnityEngine;

namespace Thermal_conductivity
{
    public class CandleEvent : MonoBehaviour
    {
        public string candleName;
        public GameObject candleFire;
        public GameObject candleMelt, candle;
        public Color candleColor;
        /// <summary>
        /// timeToMelt is the duration in seconds of the colour tween on the melted wax.
        /// </summary>
        public int timeToMelt, stepIndex;

        bool isFiring;
        private void OnTriggerEnter(Collider other)
        {

            if (other.gameObject.name == candleName && !isFiring)
            {
                InteractionTools.instance.ActiveAll();
                // Resets the highlight indices to rule 0 and state 0 before activating that state
                // and refilling the material.
                candle.GetComponent<HighlightObject>().IndexI = 0;
                candle.GetComponent<HighlightObject>().IndexJ = 0;
                candle.GetComponent<HighlightObject>().activeRules[0].objectStatus[0].isActive = true;
                candle.GetComponent<HighlightObject>().FillMaterial();
                candleFire.SetActive(true);
                isFiring = true;
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
                if (EventsManager.instance)
                {
                    EventsManager.instance.RepostionTools();
                }
                StartCoroutine(MeltCandle());
            }

        }
        IEnumerator MeltCandle()
        {
            // isFiring is already true when the coroutine starts, so the wait ends at its first
            // check.
            yield return new WaitUntil(() => isFiring);

            InteractionTools.instance.ActiveAll();
            candleMelt.SetActive(true);
            // Fades the melted wax to candleColor over timeToMelt seconds.
            candleMelt.GetComponent<Renderer>().material.DOColor(candleColor, timeToMelt);
        }
    }
}
