/*
 * Shows an end-of-experiment summary: it copies step, quiz and total scores and the final time
 * from the ExpirmentDataManager singleton into text fields, each shown as earned over maximum, and
 * picks a localized feedback message. OnEnable fills the fields once, and Update refreshes them
 * whenever FullMark changes. Feedback is chosen by experiment type through an ordered chain of
 * score and time checks, then passed through an Arabic line fixer when LanguageIndex is 0.
 */
using UnityEngine;
using TMPro;
using QuizFive;
using OEBIF;

namespace Template
{
    public class ExperimentSummary : MonoBehaviour
    {
        public TextMeshProUGUI experimentTotalScore;
        public TextMeshProUGUI experimentScoreText;
        public TextMeshProUGUI experimentQuizScore;
        public TextMeshProUGUI experimentTime;
        public TextMeshProUGUI feedbackText;
        public int score;
        public int quiz;
        public int total;
        private float currentMark;
        private int sumWebTotalScore;
        #region Languages Feedbacks
        /// <summary>
        /// Each field holds a localization key passed to GetMeaning, not display text; the
        /// "Without" set is used for the WithoutInstruction experiment type.
        /// </summary>
        string fullScoresLessMinText = "fullScoresLessMinText";
        string fullScoresMoreMinText = "fullScoresMoreMinText";
        string quizScoresLess50Text = "QuizScoresLess50Text";
        string quizScoresMore50Text = "QuizScoresMore50Text";
        string quizScoresEqual0Text = "QuizScoresEqual0Text";
        string quizNotDoneText = "QuizNotDoneText";
        string withoutFullScoresLessMinText = "WithoutFullScoresLessMinText";
        string withoutFullScoresMoreMinText = "WithoutFullScoresMoreMinText";
        string withoutQuizScoresLess50Text = "WithoutQuizScoresLess50Text";
        string withoutQuizScoresMore50Text = "WithoutQuizScoresMore50Text";
        string withoutQuizScoresEqual0Text = "WithoutQuizScoresEqual0Text";
        string withoutQuizNotDoneText = "WithoutQuizNotDoneText";
        #endregion



        /// <summary>
        /// FullMark is polled every frame and used only as a change signal; an unchanged value
        /// skips all UI work, so scores that change while FullMark stays the same are not redrawn
        /// here.
        /// </summary>
        private void Update()
        {
            if (currentMark == ExpirmentDataManager.instance.FullMark)
            {
                return;
            }
            currentMark = ExpirmentDataManager.instance.FullMark;
            SetSummaryData();
            SetFeedback();
        }

        private void OnEnable()
        {
            // Seeding currentMark here keeps the next Update from repeating the refresh this call
            // already makes.
            currentMark = ExpirmentDataManager.instance.FullMark;
            SetSummaryData();

        }
        public void SetSummaryData()
        {
            experimentTime.text = ExpirmentDataManager.instance.FinelStepTimeText;
            score = ExpirmentDataManager.instance.ScorePoint;
            quiz = ExpirmentDataManager.instance.QuizPoint;
            total = ExpirmentDataManager.instance.TotalPoints;
            // The maximum total is the sum of the step and quiz maximums; for example, scoreSteps
            // 80 and scoreQuiz 20 show the total as "total/100".
            sumWebTotalScore = ExpirmentDataManager.instance.scoreSteps + ExpirmentDataManager.instance.scoreQuiz;
            experimentScoreText.text = score.ToString() + "/" + ExpirmentDataManager.instance.scoreSteps.ToString();
            experimentQuizScore.text = quiz.ToString() + "/" + ExpirmentDataManager.instance.scoreQuiz.ToString();
            experimentTotalScore.text = total.ToString() + "/" + sumWebTotalScore.ToString();
            SetFeedback();
        }

        /// <summary>
        /// The order of the else-if checks decides the message: with instruction, a full total is
        /// judged first by time, while without instruction, a missing or zero quiz result takes
        /// priority.
        /// </summary>
        public void SetFeedback()
        {
            switch (ExpirmentDataManager.instance.ExpiremntType)
            {
                case ExpiremntType.Instruction:
                    // Full marks split on Time / 60 being below or above 10; when it is exactly
                    // 10, neither branch matches and the quiz checks below choose the message.
                    if (total == sumWebTotalScore && ExpirmentDataManager.instance.Time / 60 < 10)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(fullScoresLessMinText);
                    }
                    else if (total == sumWebTotalScore && ExpirmentDataManager.instance.Time / 60 > 10)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(fullScoresMoreMinText);
                    }
                    else if (quiz < ExpirmentDataManager.instance.scoreQuiz && !QuizFiveQuestionsMaanger.instance)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(quizNotDoneText);
                    }
                    else if (quiz < ExpirmentDataManager.instance.scoreQuiz && quiz == 0)
                    {

                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(quizScoresEqual0Text);

                    }
                    else if (quiz < ExpirmentDataManager.instance.scoreQuiz / 2)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(quizScoresLess50Text);
                    }
                    else if (quiz >= ExpirmentDataManager.instance.scoreQuiz / 2)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(quizScoresMore50Text);
                    }
                    break;
                case ExpiremntType.WithoutInstruction:
                    if (quiz < ExpirmentDataManager.instance.scoreQuiz && !QuizFiveQuestionsMaanger.instance)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(withoutQuizNotDoneText);
                    }
                    else if (quiz < ExpirmentDataManager.instance.scoreQuiz && quiz == 0)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(withoutQuizScoresEqual0Text);
                    }
                    else if (total == sumWebTotalScore && ExpirmentDataManager.instance.Time / 60 < 10)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(withoutFullScoresLessMinText);
                    }
                    else if (total == sumWebTotalScore && ExpirmentDataManager.instance.Time / 60 > 10)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(withoutFullScoresMoreMinText);
                    }
                    else if (quiz < ExpirmentDataManager.instance.scoreQuiz / 2)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(withoutQuizScoresLess50Text);
                    }
                    else if (quiz >= ExpirmentDataManager.instance.scoreQuiz / 2)
                    {
                        feedbackText.text = AutoLocalization.LanguageManagerUI.instance.GetMeaning(withoutQuizScoresMore50Text);
                    }
                    break;
                // Any other experiment type leaves feedbackText unchanged.
                default:
                    break;
            }


            // The localized text is handed to the ArabicFixerTMPRO on the same object, which must
            // be present, and FixLinesUI is then called to lay out its lines again.
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                feedbackText.GetComponent<AutoLocalization.ArabicFixerTMPRO>().fixedText = feedbackText.text;
                feedbackText.GetComponent<AutoLocalization.ArabicFixerTMPRO>().FixLinesUI();
            }
        }
    }
}
