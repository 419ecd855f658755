/*
 * Shows progress through the instruction list as a slider, a percentage and current/total step
 * texts, all read from ListInstructionsManager. Start waits until the list has a length before
 * writing the totals. SetSlider refreshes the rest and is called from MainBoardPanel.OnEnable and
 * from Update.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class ProgressSlider : MonoBehaviour
    {
        public static ProgressSlider instance;
        Slider slider;
        [SerializeField] Text currenIndextText, maxText,stepTittleText;
        [SerializeField] TextMeshProUGUI currentTextTmpro,maxTextTmpro, stepTittleTextTmpro,percntageText;
        int count;
        private void Awake()
        {
            instance = this;
            slider = GetComponent<Slider>();
        }
        IEnumerator Start()
        {
            // Waiting keeps a total of 0 from being written before the instructions have a length.
            yield return new WaitUntil(() => ListInstructionsManager.instance.instructionsLength > 0);
            maxText.text = ListInstructionsManager.instance.instructionsLength.ToString();
            maxTextTmpro.text = ListInstructionsManager.instance.instructionsLength.ToString();
            SetSlider();
        }
        public void SetSlider()
        {
            if (!slider)
            {
                slider = GetComponent<Slider>();
            }
            percntageText.text = GetProgress().ToString() + "%";
            slider.value = GetProgress();
            // Both title fields are gated on the legacy Text one, so the TextMeshPro title is
            // written only when stepTittleText is assigned.
            if (stepTittleText)
            {
                stepTittleText.text = ListInstructionsManager.instance.CurrentTitle();
                stepTittleTextTmpro.text = ListInstructionsManager.instance.CurrentTitle();
            }
            currenIndextText.text = (ListInstructionsManager.instance.currentIndex + 1).ToString();
            currentTextTmpro.text = (ListInstructionsManager.instance.currentIndex + 1).ToString();
            if (ListInstructionsManager.instance.currentIndex == ListInstructionsManager.instance.instructionsLength - 1)
            {
                currenIndextText.text = ListInstructionsManager.instance.instructionsLength.ToString();
                currentTextTmpro.text = ListInstructionsManager.instance.instructionsLength.ToString();
            }
        }
        private void Update()
        {
            // Refreshes every frame while count is below 2.
            if (count < 2)
            {
                SetSlider();
            }
        }
        public int GetProgress()
        {
            // currentIndex is zero-based, hence the +1. Index 1 of 3 steps gives 2 / 3 = 0.667,
            // rounded to 67%, and the last index gives 100%. A length of zero or less returns 0
            // instead of dividing by it.
            float value = ListInstructionsManager.instance.currentIndex+1;
            float max = ListInstructionsManager.instance.instructionsLength;
            if (max <= 0)
                return 0;
            return Mathf.RoundToInt((value / max) * 100);
        }
    }
}
