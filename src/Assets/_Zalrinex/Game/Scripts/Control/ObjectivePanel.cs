/*
 * Fills a TextMeshPro label with the selected language's objective from ListInstructionsManager,
 * optionally passing it through the Arabic text fixer.
 */
using AutoLocalization;
using TMPro;
using UnityEngine;

namespace Template
{
    public class ObjectivePanel : MonoBehaviour
    {
        public TextMeshProUGUI objectiveText;
        public bool ShouldFix;
        public bool showTaskeel;
        /// <summary>
        /// Runs in Awake, so the ListInstructionsManager and SettingsManager instances must already
        /// be assigned; showTaskeel is passed on to the fixer.
        /// </summary>
        void Awake()
        {
            SetText();
        }

        public void SetText()
        {
            if (ShouldFix)
            {
                objectiveText.text = LanguageManager.instance.FixArabicText(ListInstructionsManager.instance.Objective, showTaskeel);
            }
            else
            {
                objectiveText.text = ListInstructionsManager.instance.Objective;
            }
        }
    }
}
