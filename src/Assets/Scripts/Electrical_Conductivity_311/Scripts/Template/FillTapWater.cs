/*
 * Fills a beaker under a tap. Entering the trigger named CheckerTrigger starts filling toward 66,
 * swaps the tap sounds, shows a close-tap alert once, and starts a coroutine that waits for fill
 * thresholds; leaving the trigger stops the increase and swaps the sounds back. At 33 the tap is
 * flagged open. At 65 the tap key becomes clickable, this collider is disabled, tools are
 * repositioned and the sounds are reset. StepCompleted completes step 9 only while the tap is
 * flagged open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Electrical_conductivity_312
{
    public class FillTapWater : MonoBehaviour
    {
        Template.FillingSolotion filling;
        public GameObject tapKey;
        /// <summary>
        /// Makes the close-tap alert show only once.
        /// </summary>
        bool showOneShot;
        bool completeFillBeaker;
        private void Awake()
        {
            filling = GetComponent<Template.FillingSolotion>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "CheckerTrigger")
            {
                filling.Increase(66);
                tapKey.GetComponent<TapKey>().waterInSound.Play();
                tapKey.GetComponent<TapKey>().waterSound.Stop();
                if (!showOneShot)
                {
                    Template.MessageRobot.instance.ShowTextMessageWithSize("AlertCloseTapKey", false, 4,
                        Template.MessageSize.Large);
                    showOneShot = true;
                }

                // Each entry starts another ShowMessage coroutine, so re-entering runs several in
                // parallel.
                StartCoroutine(ShowMessage());
            }
        }
        private void OnTriggerExit(Collider other)
        {

            if (other.gameObject.name == "CheckerTrigger")
            {
                filling.shouldIncrease = false;
                tapKey.GetComponent<TapKey>().waterInSound.Stop();
                tapKey.GetComponent<TapKey>().waterSound.Play();

            }
        }


        IEnumerator ShowMessage()
        {
            yield return new WaitUntil(() => { return filling.CurrentFill >= 33; });
            Template.MessageRobot.instance.ShowTextMessageWithSize("AlertFillBeaker", false, 4,
         Template.MessageSize.Samll);
            // With IsOpen set, the next click on the tap key takes TapKey's closing branch.
            tapKey.GetComponent<TapKey>().IsOpen = true;
            // 65 sits just below the increase target of 66, so the wait ends as filling finishes.
            yield return new WaitUntil(() => { return filling.CurrentFill >= 65; });
            Template.MessageRobot.instance.ShowTextMessageWithSize("AlertCloseTapAfterDone", false, 4,
            Template.MessageSize.Samll);
            tapKey.GetComponent<Collider>().enabled = true;
            // Disabling this collider stops further trigger entries and exits.
            gameObject.GetComponent<Collider>().enabled = false;
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.RepostionTools();
            }
            tapKey.GetComponent<TapKey>().waterInSound.Stop();
            tapKey.GetComponent<TapKey>().waterSound.Play();
            completeFillBeaker = true;
        }

        public void StepCompleted()
        {
            if (tapKey.GetComponent<TapKey>().IsOpen)
            {
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.EnableSwitchStepsOrder();
                }
                Template.StepsOrderTemplate.instance.SetStepCompleted(9);
            }
        }
    }
}
