using AutoLocalization;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class MessageRobot : MonoBehaviour
    {
        public static MessageRobot instance;
        public MessageSize crrentMessageSize;
        [SerializeField] Text text;
        [SerializeField] TextMeshProUGUI textTmpro;
        [SerializeField] ArabicFixerTMPRO textTmproFixer;
        [SerializeField] GameObject childPanel;
        [SerializeField] AudioSource audioSource;

        public string testMessage;

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            SettingsManager.OnChangeSfx += SeValue;
        }
        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SeValue;
        }
        public void ShowTextMessageWith(string textMsg)
        {
            audioSource.Play();
            childPanel.SetActive(true);
            crrentMessageSize = MessageSize.Samll;
            BubbleMessage.instance.ShowMessageSize();
            SetText1(textMsg);
        }
        public void ShowTextMessageWith(string textMsg, bool active, float timeRemove)
        {
            crrentMessageSize = MessageSize.Samll;
            childPanel.SetActive(true);
            BubbleMessage.instance.ShowMessageSize();
            SetText(textMsg);
            StopAllCoroutines();
            StartCoroutine(ActiveAfter(active, timeRemove));
        }
        public void ShowTextMessageWithSize(string textMsg, bool active, float timeRemove, MessageSize messageSize)
        {
            crrentMessageSize = messageSize;
            childPanel.SetActive(true);
            BubbleMessage.instance.ShowMessageSize();
            SetText(textMsg);
            StopAllCoroutines();
            StartCoroutine(ActiveAfter(active, timeRemove));
        }
        public void ShowTextMessageWithSizeEXPType(string textMsg, bool active, float timeRemove, MessageSize messageSize, ExpiremntType type)
        {
            if (type == ExpiremntType.Non || type == ExpirmentDataManager.instance.expiremntType)
            {
                crrentMessageSize = messageSize;
                childPanel.SetActive(true);
                BubbleMessage.instance.ShowMessageSize();
                SetText(textMsg);
                StopAllCoroutines();
                StartCoroutine(ActiveAfter(active, timeRemove));
            }
        }

        public void ShowTextMessageWithShareDB(string textMsg, bool active = false, float timeRemove = 4f)
        {
            childPanel.SetActive(true);

            SetTextShaeDB(textMsg);
            StopAllCoroutines();
            StartCoroutine(ActiveAfter(active, timeRemove));
        }

        public void ShowTextMessageWithShareDBWithSize(string textMsg, bool active, float timeRemove, MessageSize messageSize)
        {
            crrentMessageSize = messageSize;
            childPanel.SetActive(true);

            BubbleMessage.instance.ShowMessageSize();
            SetTextShaeDB(textMsg);
            StopAllCoroutines();
            StartCoroutine(ActiveAfter(active, timeRemove));
        }
        public void RemoveMessage()
        {
            text.text = string.Empty;
            textTmpro.text = string.Empty;
            childPanel.SetActive(false);
        }

        void SetText(string text)
        {
            //Old
            this.text.text = string.Empty;
            this.text.text = LanguageManager.instance.GetMeaning(text);
            this.text.lineSpacing = LanguageManager.instance.GetLineSpace();
            this.text.font = LanguageManager.instance.GetFont();

            //New
            textTmpro.text = string.Empty; //reset It
            textTmpro.font = LanguageManagerUI.instance.GetFontTmpro();

            if (SettingsManager.instance.OtherLanguageIndex == 0)

            {
                textTmproFixer.fixedText = string.Empty;
                textTmproFixer.SetAndFixText(LanguageManager.instance.GetMeaningWithoutFix(text));
            }
            else
            {
                textTmproFixer.enabled = false;
                textTmpro.text = LanguageManager.instance.GetMeaningWithoutFix(text);
            }
        }

        void SetTextShaeDB(string text)
        {
            //Old
            this.text.text = LanguageManagerUI.instance.GetMeaning(text);
            this.text.lineSpacing = LanguageManagerUI.instance.GetLineSpace();
            this.text.font = LanguageManagerUI.instance.GetFont();

            //New
            if (SettingsManager.instance.OtherLanguageIndex == 0)

            {
                textTmproFixer.IsInitilized = true; //UI Refernces
                textTmproFixer.fixedText = LanguageManagerUI.instance.GetMeaningWithoutFix(text);
                textTmproFixer.FixTextForUI();
            }
            else
            {
                textTmproFixer.enabled = false;
                textTmpro.text = LanguageManagerUI.instance.GetMeaningWithoutFix(text);
            }

            textTmpro.font = LanguageManagerUI.instance.GetFontTmpro();
        }

        void SetText1(string text)
        {
            this.text.text = LanguageManager.instance.FixArabicText((text));
            this.text.lineSpacing = LanguageManager.instance.GetLineSpace();
            this.text.font = LanguageManager.instance.GetFont();
        }

        IEnumerator ActiveAfter(bool value, float time)
        {
            yield return new WaitForSeconds(time);
            childPanel.SetActive(value);
        }

        void SeValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }

        [ContextMenu("ShowMessage")]
        public void ShowMessage()
        {
            ShowTextMessageWith(testMessage, true, 8f);
        }
    }
}
