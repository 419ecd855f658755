/*
 * Tracks a table filled through text inputs, with separate Arabic and English field arrays.
 * TextValue(int) copies one Arabic field into its text view and marks it done. TextValue()
 * completes the step once all Arabic fields are marked. CheckIfTableIsFilled picks the array for
 * the current language and completes the step when none of its fields is empty.
 */
using AutoLocalization;
using Template;
using TMPro;
using UnityEngine;

namespace Replacment
{
    [System.Serializable]
    public class LanguageInputField
    {
        public TMP_InputField[] inputFields;
    }

    public class TableReference : MonoBehaviour
    {
        public TMP_InputField[] inputFields_Arabic;
        public TMP_InputField[] inputFields_English;
       
        TMP_InputField[] currentInputFields;
        public TMP_Text[] texsViews;

        void Start()
        {
        }
        public void TextValue(int textViewIndex)
        {
            // Index i pairs texsViews[i] with inputFields_Arabic[i], and the text passes through
            // FixArabicText before display.
            texsViews[textViewIndex].text = LanguageManager.instance.FixArabicText(inputFields_Arabic[textViewIndex].text);
            inputFields_Arabic[textViewIndex].GetComponent<TableItemInput>().stepCompleted = true;
        }
        public void TextValue()
        {
            int num = 0;

            foreach (TMP_InputField item in inputFields_Arabic)
            {
                if (item.GetComponent<TableItemInput>().stepCompleted)
                {
                    num++;
                }
            }

            if (num == inputFields_Arabic.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        public void CheckIfTableIsFilled()
        {


            int num = 0;

            if (SettingsManager.instance.LanguageIndex == (int)LanguageType.Arabic)
            {
                currentInputFields = inputFields_Arabic;
            }
            else
            {
                currentInputFields = inputFields_English;
            }

            // Whitespace counts as filled, since only null or empty text is rejected. With 4
            // fields and 3 filled nothing happens, and an empty array completes at once.
            foreach (TMP_InputField item in currentInputFields)
            {
                if (!string.IsNullOrEmpty(item.text))
                {
                    num++;
                }
            }

            if (num == currentInputFields.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }

        }
    }

}
