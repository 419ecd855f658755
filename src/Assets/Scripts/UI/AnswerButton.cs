/*
 * Handles a click on one answer button of a choice question. It locks the button, asks the quiz
 * manager whether its stored answer index is correct, colors and plays sound accordingly, then
 * after one second unlocks the button and advances the quiz.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class AnswerButton : MonoBehaviour
    {
        /// <summary>
        /// Set by QuizManager when the button is created; it is the answer's position in the
        /// question's answers array.
        /// </summary>
        public int index;
        private Button button;

        private void Awake()
        {
            button = GetComponent<Button>();
            button.onClick.AddListener(ButtonClick);
        }

        private void ButtonClick()
        {
            button.interactable = false;
            if (QuizManager.instance.CheckAnswer(index))
            {
                gameObject.GetComponent<Image>().color = Color.green;
                QuizManager.instance.PlayCorrectAnswerSound();
            }
            else
            {
                QuizManager.instance.PlayWrongAnswerSound();
                // On a wrong answer every active answer button is recolored green or red,
                // revealing the correct one.
                QuizManager.instance.ChangesButtonsColor();
            }
            StartCoroutine(NextQuestion());
        }

        public void SetIndex(int index)
        {
            this.index = index;
        }

        IEnumerator NextQuestion()
        {
            // The one-second pause lets the color and sound register before the next question
            // replaces the labels.
            yield return new WaitForSeconds(1);
            button.interactable = true;
            QuizManager.instance.NextQuestion();
        }
    }
}
