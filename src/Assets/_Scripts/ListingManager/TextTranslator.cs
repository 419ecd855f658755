/*
 * Sets a legacy UI Text's font, its string and, optionally, its line spacing and size from the
 * language managers, once in Awake and again on each SettingsManager.OnChangeLanguage. The string
 * is looked up with the GameObject's name as the key, so renaming the object changes which entry
 * appears.
 */
using UnityEngine.UI;
using AutoLocalization;
using UnityEngine;
namespace Template
{
    [RequireComponent(typeof(Text))]
    public class TextTranslator : MonoBehaviour
    {
        [SerializeField] private bool shareDB = true;
        [SerializeField] bool setLineSpace;
        /// <summary>
        /// Zero leaves the Text's own font size untouched.
        /// </summary>
        [SerializeField] int fontSize;
        [SerializeField] float lineSpaceValue;
        Text text;

        void Awake()
        {
            text = GetComponent<Text>();
            SettingsManager.OnChangeLanguage += SetValues;
            SetValues();
        }

        /// <summary>
        /// Removes the handler from the static event so a destroyed component is not called on a
        /// language change.
        /// </summary>
        void OnDestroy()
        {
            SettingsManager.OnChangeLanguage -= SetValues;
        }


        void SetValues()
        {
            SetFont();
            SetText();
            if (setLineSpace)
            {
                SetLineSpace();
            }
            if (fontSize != 0)
            {
                SetSize();
            }
        }



        /// <summary>
        /// shareDB selects LanguageManagerUI's table; otherwise LanguageManager's table is used.
        /// </summary>
        private void SetText()
        {
            if (shareDB)
            {
                text.text = LanguageManagerUI.instance.GetMeaning(gameObject.name);
            }
            else
            {
                text.text = LanguageManager.instance.GetMeaning(gameObject.name);
            }
        }

        private void SetFont()
        {
            text.font = LanguageManager.instance.GetFont();
        }

        /// <summary>
        /// Starts from the language's line spacing and lets a nonzero lineSpaceValue replace it.
        /// </summary>
        private void SetLineSpace()
        {
            text.lineSpacing = LanguageManager.instance.GetLineSpace();
            if (lineSpaceValue != 0)
            {
                text.lineSpacing = lineSpaceValue;
            }
        }
        private void SetSize()
        {
            text.fontSize = fontSize;
        }
    }
}
