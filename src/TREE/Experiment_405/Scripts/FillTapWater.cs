/*
 * Fills a beaker while it sits under the tap trigger. Entering the trigger named "CheckerTrigger"
 * raises the FillingSolotion target and starts a coroutine that shows messages at fill thresholds.
 * Leaving the trigger stops the increase.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;
using DG.Tweening;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using UnityEngine.Video;
using UnityEngine;
namespace Water_energy
{
    public class FillTapWater : MonoBehaviour
    {
        FillingSolotion filling;
        public GameObject tapKey;
        bool showOneShot;
        bool completeFillBeaker;
        void Awake()
        {
            filling = GetComponent<FillingSolotion>();
        }
        /// <summary>
        /// Each entry requests a fill of 66 and starts another ShowMessage coroutine, while the
        /// large alert is shown only on the first entry.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "CheckerTrigger")
            {
                filling.Increase(66);
                if (!showOneShot)
                {
                    Template.MessageRobot.instance.ShowTextMessageWithSize("AlertCloseTapKey", false, 4,Template.MessageSize.Large);
                    showOneShot = true;
                } 
                
                StartCoroutine(ShowMessage());
            }
        }

        void OnTriggerExit(Collider other)
        {
            filling.shouldIncrease = false;
        }

        /// <summary>
        /// Waits for a fill of 33, then 65, just under the 66 target. At 65 it hands control to the
        /// tap key by enabling its collider, and disables this trigger so no further entries occur.
        /// </summary>
        IEnumerator ShowMessage()
        {
            yield return new WaitUntil(() => filling.CurrentFill >= 33);
        
            Template.MessageRobot.instance.ShowTextMessageWithSize("AlertFillBeaker", false, 4,Template.MessageSize.Samll);
            yield return new WaitUntil(() => filling.CurrentFill >= 65);
          
            Template.MessageRobot.instance.ShowTextMessageWithSize("AlertCloseTapAfterDone", false, 4,Template.MessageSize.Samll);
            tapKey.GetComponent<Collider>().enabled = true;
            gameObject.GetComponent<Collider>().enabled = false;
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
            completeFillBeaker = true;
        }

        public void StepCompleted()
        {

        }
    }
}
