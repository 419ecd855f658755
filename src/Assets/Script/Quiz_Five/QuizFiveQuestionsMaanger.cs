/*
 * Steps through the question list for the language chosen in SettingsManager. SetQuestion draws
 * the question at currentQuestion, AnswerQuestion scores a pick and moves on, and SetEndTime
 * closes the quiz and records the mark. These methods share currentQuestion, trueAnswers and
 * isEnd. AnswerQuestion redraws only after advancing, so the first question appears only once
 * something calls SetQuestion.
 */
using UnityEngine;

namespace QuizFive
{
    /// <summary>
    /// The five questions: shows each question on the quiz panel, takes the chosen answer,
    /// and at the last question or when the quiz time is over gives the mark to the experiment's data.
    /// </summary>
    public class QuizFiveQuestionsMaanger : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so with two managers the one that woke last is the one reached here.
        /// </summary>
        public static QuizFiveQuestionsMaanger instance;

        public QuizFivePanel quizPanel;
        public QuestionLanguageElment[] questionsLanguages;
        public int currentQuestion;
        public int trueAnswers;
        public bool isEnd;

        private QuestionElment[] Questions
        {
            get { return questionsLanguages[Template.SettingsManager.instance.LanguageIndex].questionElment; }
        }

        private void Awake()
        {
            instance = this;
        }

        public void SetQuestion()
        {
            QuestionElment question = Questions[currentQuestion];
            int language = Template.SettingsManager.instance.LanguageIndex;

            // Language 0 goes through the panel's text fixer; other languages are set on the plain
            // text.
            if (language == 0)
            {
                quizPanel.textTmproFixer.SetAndFixText(question.questionText);
            }
            else
            {
                quizPanel.questionText.text = question.questionText;
            }

            // Clears every container first, so only the multiple-choice one turned on below is
            // left showing. Other question types get no answers drawn here.
            quizPanel.RemoveAllContainer();
            if (question.typeQuestion == TypeQuestion.MultipleChoice)
            {
                if (quizPanel.containerAnswers.Length > 0)
                {
                    quizPanel.containerAnswers[language].multipleChoice.SetActive(true);
                }
                AnswerElementButton[] answers = language == 0 ? quizPanel.answerElements : quizPanel.answerElements1;
                for (int i = 0; i < answers.Length; i++)
                {
                    // Buttons beyond the question's answers are hidden: with four buttons and
                    // three answers, the fourth is switched off.
                    bool hasAnswer = i < question.answerElement.Length;
                    answers[i].gameObject.SetActive(hasAnswer);
                    if (!hasAnswer)
                    {
                        continue;
                    }
                    if (language == 0)
                    {
                        answers[i].arabicFixer.SetAndFixText(question.answerElement[i].anserText);
                    }
                    else
                    {
                        answers[i].answerText.text = question.answerElement[i].anserText;
                    }
                }
            }

            // Counts from one: at currentQuestion 2 of 5, the slider reads 3 and the text shows
            // "3/5".
            quizPanel.progressSlider.value = currentQuestion + 1;
            quizPanel.currentQuestionNText.text = (currentQuestion + 1) + "/" + Questions.Length;
        }

        public void AnswerQuestion(int answerIndex)
        {
            if (isEnd)
            {
                return;
            }
            if (Questions[currentQuestion].answerElement[answerIndex].isTrue)
            {
                trueAnswers++;
            }
            currentQuestion++;
            // After the last answer, currentQuestion equals the count, so ending here keeps
            // SetQuestion from reading past the array.
            if (currentQuestion == Questions.Length)
            {
                SetEndTime(true);
                return;
            }
            SetQuestion();
        }

        public void SetEndTime(bool end)
        {
            if (!end || isEnd)
            {
                return;
            }
            isEnd = true;
            if (Template.ExpirmentDataManager.instance)
            {
                // Percent of right answers, worked in float: 3 of 5 gives 60. It is written only
                // when the data manager exists.
                Template.ExpirmentDataManager.instance.FullMark = trueAnswers * 100f / Questions.Length;
            }
            quizPanel.quizElementsPanel.SetActive(false);
            quizPanel.endPanel.SetActive(true);
            quizPanel.closeButton.gameObject.SetActive(true);
        }
    }
}
