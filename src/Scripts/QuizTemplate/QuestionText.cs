/*
 * On Start, fills a TextMeshPro label with the question entry at
 * SettingsManager.instance.OtherLanguageIndex, optionally fixed for Arabic. ElmentText pairs a
 * language with a question; only its question field is read here.
 */
using System;
using Template;

namespace QuizTemplate
{
    using UnityEngine;

    using TMPro;
    using AutoLocalization;

    using UnityEngine.Serialization;

    [Serializable]
    public class ElmentText
    {
        public Languages languages;
        public string question;
        public string fixTextQuestion;
    }

    public class QuestionText : MonoBehaviour
    {

        private TextMeshProUGUI text;
        public bool arabicFix;
        public ElmentText[] question;

        private void Awake()
        {
            text = GetComponent<TextMeshProUGUI>();
           
        }

        private void Start()
        {
            Settext();
        }


        private void Settext()
        {
            if (arabicFix)
            {
                // The label is set from LanguageManager's fixed string and then again from the raw
                // question through the ArabicFixerTMPRO, which must be on the same object.
                text.text = LanguageManager.instance.FixArabicText(question[SettingsManager.instance.OtherLanguageIndex].question);
                text.GetComponent<ArabicFixerTMPRO>().SetAndFixText(   question[SettingsManager.instance.OtherLanguageIndex].question);
            }
            else
            {
                text.text = question[SettingsManager.instance.OtherLanguageIndex].question;
            }
        }

        [ContextMenu("Fix Arabic Text")]
        public void FixText()
        {
        }
    }
}
