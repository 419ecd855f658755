/*
 * Declares a MonoBehaviour with fields for Tashkeel display, Hindu numerals and a TextMeshPro text
 * component, plus a public method taking a string and both flags.
 */
using UnityEngine;
using ArabicSupport;
using TMPro;

namespace Template
{
    public class FixTextHelper : MonoBehaviour
    {
        string s;
        private bool ShowTashkeel;
        private bool UseHinduNumbers;

        TextMeshProUGUI tmpTextComponent;

        public void FixArabicTextTmp(string nonFixStr, bool ShowTashkeel, bool UseHinduNumbers)
        {
        }
    }
}
