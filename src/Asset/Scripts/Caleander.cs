/*
 * On its first enable, locks step switching and starts a coroutine that steps through calendar
 * images day by day. For each day it sets the liquid fill from decrmentValue, waits until the
 * ruler's FixObjectV1 reports fixed, unlocks that day's input field and waits for it to validate.
 * Only then does it show the next image. The callOneTime and playedCalender flags keep both the
 * switching lock and the coroutine to a single run.
 */
using Liquid;
using System.Collections;
using System.Collections.Generic;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Validate;

namespace Evaporation_condensation
{
    public class Caleander : MonoBehaviour
    {
        #region Fields 

        public Image[] images;
        public float[] decrmentValue;
        public ValidateInputField[] validateInputFields;
        public ResetTools resetRuler;
        public GameObject ruler;
        public LiquidContainer liquidContainer;
        float waitTime = 5;
        int index = 0;

        /// <summary>
        /// playedCalender is set inside the coroutine, and callOneTime is set after the first
        /// OnEnable, so re-enabling the object does not restart the sequence.
        /// </summary>
        bool playedCalender = false;
        bool callOneTime = false;
        bool displayed = false;

        #endregion

        #region UnityCallback 

        void OnEnable()
        {
            if (!callOneTime)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder1();
                }
                StartEffect();
                callOneTime = true;
            }
        }
        public void StartEffect()
        {
            if (!playedCalender)
            {
                StartCoroutine(CountDays());
            }
        }

        #endregion

        #region Callback

        IEnumerator CountDays()
        {
            playedCalender = true;
            images[0].enabled = true;
            // index is still 0 here and is used again on the loop's first pass, so
            // decrmentValue[0] is applied twice before any increment.
            liquidContainer.FillAmountPercent = decrmentValue[index];

            yield return new WaitForSeconds(4);

            // Trace with five images: passes i = 1, 2 and 3 use index 0, 1 and 2 and end with
            // images 1, 2 and 3 shown; pass i = 4 uses index 3 and breaks, so decrmentValue and
            // validateInputFields need four entries. With fewer than five images the loop never
            // reaches i == 4 and step switching is not re-enabled here.
            for (int i = 1; i < images.Length; i++)
            {
                liquidContainer.FillAmountPercent = decrmentValue[index];

                if (i == 1)
                {
                    // Step 6 is reported only on the first pass, once the first countdown has
                    // ended.
                    StepsOrderTemplate.instance.SetStepCompleted(6);
                }

                // The ruler's fix state is polled every frame. Both this wait and the input-field
                // wait below block indefinitely until the condition becomes true.
                yield return new WaitUntil(() => ruler.GetComponent<FixObjectV1>().fixObjectData[0].isFixed);
                validateInputFields[index].tMP_InputField.interactable = true;
                yield return new WaitUntil(() => validateInputFields[index].isDone);

                /// Condensation 
                StepsOrderTemplate.instance.SetStepCompleted(7);

                if (i == 4)
                {
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder1();
                    }
                    break;
                }
                if (i > 0)
                    images[i - 1].enabled = false;
                images[i].enabled = true;
                // The ruler is reset before the waitTime pause of five seconds that precedes the
                // next day.
                resetRuler.ResetRuler();
                index++;
                yield return new WaitForSeconds(waitTime);
            }
        }

        private void OnDisable()
        {
            displayed = true;
        }

        #endregion
    }

}
