/*
 * Runs the timed evaporation step over paired UI sets (each control and its EN twin). Either timer
 * button starts both slider timers, but only at instruction 6 or 8. Each slider's endTime calls
 * EndTimerEvent, which sets the liquid level, unblocks the ruler, hides panel 10, completes step 6
 * and starts CountDays. CountDays waits for the ruler to be fixed, unlocks the next pair of input
 * fields and advances index and value. ChangeTimerText reads value to decide which timer texts to
 * show.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Validate;
using Liquid;
using System;

namespace Evaporation_condensation
{
    [Serializable]
    public class ChangeTimerText
    {
        public GameObject timerButtonText;
        public GameObject timerButtonTextEN;

        public GameObject timerText;
        public GameObject timerTextEN;
    }
    
    public class ExperimentManager : MonoBehaviour
    {
        #region Fields 


        public ChangeTimerText[] changeTimerTexts;
        public SliderTime sliderTime;
        public SliderTime sliderTimeEN;
        public Button timerButton;
        public Button timerButtonEN;
        public float[] decrmentValue;
        public ValidateInputField[] validateInputFields;
        public ValidateInputField[] validateInputFieldsEN;
        public ResetTools resetRuler;
        public GameObject ruler;
        public LiquidContainer liquidContainer;

        int index = 0;
        int value = 0;


        #endregion

        #region UnityCallback 

        void Start()
        {
            // Both sliders report to the same handler, and both are started together in
            // EnableTimer.
            sliderTime.endTime.AddListener(EndTimerEvent);
            sliderTimeEN.endTime.AddListener(EndTimerEvent);
            timerButton.onClick.AddListener(EnableTimer);
            timerButtonEN.onClick.AddListener(EnableTimer);
        }

        #endregion

        #region Callback
        public void EnableTimer()
        {
            // At any other instruction the click does nothing, so the buttons stay interactable.
            if (ListInstructionsManager.instance.currentIndex != 6 && ListInstructionsManager.instance.currentIndex != 8)
                return;

            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }

            timerButton.interactable = false;
            timerButtonEN.interactable = false;
            UIReferncePanels.instance.ActivePanel(10, true);

            sliderTime.StartTimer();
            sliderTimeEN.StartTimer();
        }

        public void EndTimerEvent()
        {
            // index is read before CountDays advances it, so the first timer end uses
            // decrmentValue[0] and the next one decrmentValue[1].
            liquidContainer.FillAmountPercent = decrmentValue[index];

            ruler.GetComponent<BlockDragObjects>().UnBlockDarg();

            UIReferncePanels.instance.ActivePanel(10, false);

            StepsOrderTemplate.instance.SetStepCompleted(6);

            StartCoroutine(CountDays());
        }
        /// <summary>
        /// Trace: with value 0 entry 0's texts are shown; with value 1 entry 0's are hidden and
        /// entry 1's shown; once value reaches changeTimerTexts.Length calls change nothing.
        /// </summary>
        public void ChangeTimerText()
        {
            if (value < changeTimerTexts.Length)
            {
                // Entry 0 has no predecessor, so hiding starts only from value 1.
                if (value > 0)
                {
                    changeTimerTexts[value - 1].timerText.SetActive(false);
                    changeTimerTexts[value - 1].timerTextEN.SetActive(false);

                    changeTimerTexts[value - 1].timerButtonText.SetActive(false);
                    changeTimerTexts[value - 1].timerButtonTextEN.SetActive(false);
                }

                changeTimerTexts[value].timerText.SetActive(true);
                changeTimerTexts[value].timerTextEN.SetActive(true);

                changeTimerTexts[value].timerButtonText.SetActive(true);
                changeTimerTexts[value].timerButtonTextEN.SetActive(true);
            }
        }
        IEnumerator CountDays()
        {
            // Polled every frame until the ruler's first FixObjectV1 entry reports fixed; until
            // then neither field pair unlocks and neither counter advances.
            yield return new WaitUntil(() => ruler.GetComponent<FixObjectV1>().fixObjectData[0].isFixed);

            validateInputFields[index].tMP_InputField.interactable = true;
            validateInputFieldsEN[index].tMP_InputField.interactable = true;

            // index and value are the only counters and advance together, keeping the liquid
            // level, input fields and timer texts on the same day.
            index++;
            value++;
        }
        #endregion
    }

}
