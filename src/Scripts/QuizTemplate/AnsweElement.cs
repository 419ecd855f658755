/*
 * Turns one quiz choice into a scored answer. Awake and Start hook a Button click, a Dropdown
 * change or an input field's end-edit to AnswerEvent, according to answerType, and fill the label
 * with the answer text. AnswerEvent works through the shared QuizPanelManger.instance. It ignores
 * input once that manager's answerd flag is set, locks every answer and then scores only by mark.
 * A correct answer sets answerd, so the question stays closed. A wrong answer reopens the answers
 * after 2.5 s. Timed coroutines then show optional feedback after 2 s and advance to the next
 * step.
 */
using System.Collections;
using AutoLocalization;
using DG.Tweening;
using TMPro;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace QuizTemplate
{
    public class AnsweElement : MonoBehaviour
    {
        public AnswerType answerType;
        public string answer;
        public AnswerElment[] answerText;
        public bool showFeedBack;
        public bool useAnsweresArray;
        public bool fixText;
        [TextArea(2, 4)] public string feedback;
        [TextArea(2, 4)] public string feedbackFixe;
        public Sprite imageSprite;

        /// <summary>
        /// Any value above zero scores as correct; zero or a negative value scores as wrong.
        /// </summary>
        [Header("0=False >0 true")] public float mark;

        public TextMeshProUGUI text;
        public Image colorImg;
        public Button button;
        public Dropdown dropdown;
        public TMP_InputField inputField;
        public Color defaultColor;

        public float feedbackRemoveTime = 3f;

        private void Awake()
        {
            // Only the control that matches answerType is fetched from this GameObject, replacing
            // any reference set in the inspector. The manager's InterActiveAnswers toggles
            // whichever of the three references are non-null.
            switch (answerType)
            {
                case AnswerType.Button:
                    button = GetComponent<Button>();
                    break;
                case AnswerType.DropDown:
                    dropdown = GetComponent<Dropdown>();

                    break;
                case AnswerType.InputField:
                    inputField = GetComponent<TMP_InputField>();

                    break;
            }

            // colorImg must be assigned before Awake runs. Its starting colour is kept so that
            // ResetColor can undo the true or false tint.
            defaultColor = colorImg.color;
        }

        private void Start()
        {
            switch (answerType)
            {
                case AnswerType.Button:
                    button.onClick.AddListener(AnswerEvent);
                    break;
                case AnswerType.DropDown:
                    // The new dropdown value or typed text is discarded, so what the user picked
                    // never affects the score; only mark does.
                    dropdown.onValueChanged.AddListener(a => { AnswerEvent(); });
                    break;
                case AnswerType.InputField:
                    inputField.onEndEdit.AddListener(a => { AnswerEvent(); });
                    break;
            }


            // With useAnsweresArray the label uses the answerText entry at SettingsManager's
            // OtherLanguageIndex, which must be within the array; otherwise it uses the single
            // answer string. fixText passes either one through FixArabicText.
            text.text = useAnsweresArray
                ? fixText
                    ? LanguageManager.instance.FixArabicText(answerText[
                        SettingsManager.instance.OtherLanguageIndex].answer)
                    : answerText[SettingsManager.instance.OtherLanguageIndex].answer
                : fixText
                        ? LanguageManager.instance.FixArabicText(answer)
                        : answer;
        }

        private void AnswerEvent()
        {
            if (QuizPanelManger.instance.answerd)
                return;
            // All answers are locked before scoring, so no second answer can register during the
            // 2–2.5 s delays that follow.
            QuizPanelManger.instance.InterActiveAnswers(false);
            if (mark > 0)
            {
                QuizPanelManger.instance.PlayTrueSound();
                colorImg.color = QuizPanelManger.instance.trueColor;
                UIReferncePanels.instance.ActivePanel(UIReferncePanels.panelTypes.FeedBackPanel, false);
                // Without feedback, NextStep advances after 2 s. With feedback, advancing happens
                // when FeedBackPanel removes its message and finds answerd set.
                if (!showFeedBack)
                    StartCoroutine(NextStep());
                QuizPanelManger.instance.answerd = true;

                if (XAPISender.instance)
                    XAPISender.instance.SendLRSEvent("Question: True Answer", "http://adlnet.gov/expapi/verbs/passed",
                        string.Empty);
            }
            else
            {
                QuizPanelManger.instance.PlayFalseSound();
                colorImg.color = QuizPanelManger.instance.falseColor;
                if (XAPISender.instance)
                    XAPISender.instance.SendLRSEvent("Question: Wrong Answer", "http://adlnet.gov/expapi/verbs/failed",
                        string.Empty);
                // Wrong answer with feedback and the default 3 s removal time: the message appears
                // at 2 s, answers reopen at 2.5 s, and at 5 s the panel reopens them again and
                // shows quizPanel.
                StartCoroutine(ResetElemnet());
            }

            // This runs for correct and wrong answers alike; only showFeedBack decides whether
            // anything is shown.
            StartCoroutine(ShowfeedBack());
        }

        private IEnumerator ShowfeedBack()
        {
            yield return new WaitForSeconds(2f);

            if (showFeedBack)
            {
                // When fixText is set, the text passed is already fixed, and the flag also tells
                // the panel to run it through its ArabicFixerTMPRO. The quiz panel is hidden until
                // the feedback panel's timer restores it.
                QuizPanelManger.instance.feedBackPanel.ShowMessage(
                    fixText ? LanguageManager.instance.FixArabicText(feedback) : feedback, fixText, imageSprite,
                    feedbackRemoveTime);
                QuizPanelManger.instance.quizPanel.SetActive(false);
            }
        }

        private IEnumerator ResetElemnet()
        {
            yield return new WaitForSeconds(2.5f);
            // Skips reopening if the question was marked answered in the meantime.
            if (!QuizPanelManger.instance.answerd)
            {
                QuizPanelManger.instance.InterActiveAnswers(true);
                QuizPanelManger.instance.ResetColor();
            }
        }

        private IEnumerator NextStep()
        {
            yield return new WaitForSeconds(2f);
            // EventsManager is optional; the feedback panel type is activated either way.
            if (EventsManager.instance)
                EventsManager.instance.EventNextStepOrder();
            UIReferncePanels.instance.ActivePanel(UIReferncePanels.panelTypes.FeedBackPanel);
        }

        public void ResetColor()
        {
            colorImg.color = defaultColor;
        }

        /// <summary>
        /// Editor menu action that stores the fixed form of feedback in feedbackFixe. It needs
        /// QuizPanelManger.instance, which is set only in the manager's OnEnable, and an
        /// ArabicFixerTMPRO on the feedback text.
        /// </summary>
        [ContextMenu("SetFix")]
        public void setFixedText()
        {
            feedbackFixe = QuizPanelManger.instance.feedBackPanel.text.gameObject
                .GetComponent<AutoLocalization.ArabicFixerTMPRO>().GetFixText(feedback);
        }
    }
}
