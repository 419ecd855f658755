/*
 * Shows localized hint text in a panel, writing the same key's meaning into a legacy Text and a
 * TextMeshPro label. SetText takes fonts and line spacing from LanguageManagerUI. For language
 * index 0 it routes the TMP string through ArabicFixerTMPRO with right alignment; otherwise it
 * assigns the string left-aligned. The timed overloads activate the panel and, after a coroutine
 * delay, set it to the given active value, hiding the helper panel and showing its button. The
 * audio source's mute follows the sfx setting through an event subscribed in Start and removed in
 * OnDestroy.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace CellDivision
{
    public class MicroscopeMessageHint : MonoBehaviour
    {
        [SerializeField] Text text;
        [SerializeField] TextMeshProUGUI textTmpro;
        [SerializeField] AutoLocalization.ArabicFixerTMPRO textTmproFixer;
        [SerializeField] GameObject childPanel;
        [SerializeField] AudioSource audioSource;

        private void Start()
        {
            Template.SettingsManager.OnChangeSfx += SeValue;
        }
        private void OnDestroy()
        {
            Template.SettingsManager.OnChangeSfx -= SeValue;
        }
        public void ShowTextMessageWith(string textMsg)
        {
            // Only this overload plays the audio source.
            audioSource.Play();
            childPanel.SetActive(true);
            SetText(textMsg);
        }
        public void ShowTextMessageWith(string textMsg, bool active, float timeRemove)
        {
            childPanel.SetActive(true);
            SetText(textMsg);
            StartCoroutine(ActiveAfter(active, timeRemove));
            Template.UIReferncePanels.instance.helperPanel.SetActive(false);
            Template.UIReferncePanels.instance.helperPanelButton.SetActive(true);
        }
        public void ShowTextMessageWithSize(string textMsg, bool active, float timeRemove, Template.MessageSize messageSize)
        {
            childPanel.SetActive(true);
            SetText(textMsg);
            StartCoroutine(ActiveAfter(active, timeRemove));
            Template.UIReferncePanels.instance.helperPanel.SetActive(false);
            Template.UIReferncePanels.instance.helperPanelButton.SetActive(true);
        }
        /// <summary>
        /// Clears both labels as well as hiding the panel; CloseMessage only hides it.
        /// </summary>
        public void RemoveMessage()
        {
            text.text = string.Empty;
            textTmpro.text = string.Empty;
            childPanel.SetActive(false);
        }
        private void SetText(string text)
        {
            this.text.text = string.Empty;
            this.text.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(text);
            this.text.lineSpacing = AutoLocalization.LanguageManagerUI.instance.GetLineSpace();
            this.text.font = AutoLocalization.LanguageManagerUI.instance.GetFont();


            textTmpro.text = string.Empty;
            textTmpro.font = AutoLocalization.LanguageManagerUI.instance.GetFontTmpro();

            if (Template.SettingsManager.instance.LanguageIndex == 0)
            {
                textTmproFixer.fixedText = string.Empty;
                textTmpro.alignment = TextAlignmentOptions.Right;
                // Passes the raw meaning from LanguageManager to the fixer. The legacy Text above
                // uses LanguageManagerUI.GetMeaning instead.
                textTmproFixer.SetAndFixText(AutoLocalization.LanguageManager.instance.GetMeaningWithoutFix(text));
            }
            else
            {
                textTmproFixer.enabled = true;
                textTmpro.alignment = TextAlignmentOptions.Left;
                textTmpro.text = AutoLocalization.LanguageManager.instance.GetMeaningWithoutFix(text);

            }
        }
        IEnumerator ActiveAfter(bool value, float time)
        {
            // Waits a fixed 8 seconds: with active false, the panel closes 8 seconds after
            // showing.
            yield return new WaitForSeconds(8f);
            childPanel.SetActive(value);

        }
        private void SeValue()
        {
            audioSource.mute = Template.SettingsManager.instance.Sfx;
        }
        public void CloseMessage()
        {
            childPanel.SetActive(false);
        }
    }
}
