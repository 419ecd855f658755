/*
 * Drives one answer choice in a multiple-choice question: SetData supplies its text, optional
 * sprite and feedback, and a click sends the feedback to QuizManager and checks the answer there.
 * A right answer marks the current instruction completed, tints the first child and locks the
 * button, and moves on only once QuizManager says enough answers are in. A wrong answer tints and
 * locks it, then after one second the stored colour and interactivity are restored before
 * QuizManager.NextQuestion runs.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Quiz
{
    public class AnswerButton : MonoBehaviour
    {
        public int index;

        public Image image;
        public TextMeshProUGUI textUi;

        public string feedbackMsg;

        public Color trueColor;
        public Color falseColor;

        private Button button;

        /// <summary>
        /// Colour of the first child's Image, captured in Awake and used to undo the right or wrong
        /// tint.
        /// </summary>
        private Color defultColor;
        private void Awake()
        {
            button = GetComponent<Button>();
            defultColor = gameObject.transform.GetChild(0).GetComponent<Image>().color;
            button.onClick.AddListener(ButtonClick);
        }

        /// <summary>
        /// After duration seconds, restores the first child's colour and re-enables the button
        /// without advancing the question.
        /// </summary>
        public IEnumerator ResetButton(float duration)
        {
            yield return new WaitForSeconds(duration);
            gameObject.transform.GetChild(0).GetComponent<Image>().color = defultColor;
            GetComponent<Button>().interactable = true;
        }

        public void SetData(int index, string msg, Sprite sprite, int lineSpace, string feedBack)
        {
            this.index = index;

            textUi.text = AutoLocalization.LanguageManager.instance.FixArabicText(msg);

            image.sprite = sprite;
            textUi.lineSpacing = lineSpace;
            feedbackMsg = feedBack;

            // A null sprite hides the image object, so no empty image shows beside the text.
            if (sprite == null)
                image.gameObject.SetActive(false);
            else
                image.gameObject.SetActive(true);
        }

        private void ButtonClick()
        {
            QuizManager.instance.SetFeedBackText(feedbackMsg);

            if (QuizManager.instance.CheckAnswer(index))
            {
                // Marks the instruction at the manager's current index completed, inside the
                // language list picked by SettingsManager.OtherLanguageIndex.
                Template.ListInstructionsManager.instance.instructionsLanguages[Template.SettingsManager.instance.OtherLanguageIndex].instructions[Template.ListInstructionsManager.instance.currentIndex].completed = true;
                gameObject.transform.GetChild(0).GetComponent<Image>().color = trueColor;
                GetComponent<Button>().interactable = false;
                if (QuizManager.instance.GetAnswerdCount())
                {
                    StartCoroutine(NextQuestion());
                    QuizManager.instance.PlaySound("Correct");
                }
            }
            else
            {
                QuizManager.instance.PlaySound("InCorrect");
                gameObject.transform.GetChild(0).GetComponent<Image>().color = falseColor;
                GetComponent<Button>().interactable = false;
                StartCoroutine(NextQuestion());
            }
        }

        private IEnumerator NextQuestion()
        {
            yield return new WaitForSeconds(1f);
            gameObject.transform.GetChild(0).GetComponent<Image>().color = defultColor;
            GetComponent<Button>().interactable = true;
            QuizManager.instance.NextQuestion();
        }
    }
}
