using System.Linq;
using QuizFive;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>The end summary on the final panel (panel 6): step, quiz and total scores, the time and a feedback line.</summary>
    public class SummaryTests : LabScene
    {
        ExperimentSummary summary;
        QuizFivePanel quizPanel;

        /// <summary>
        /// Key and shown text in turn; each key names one feedback case the summary may pick, and
        /// the tests match on the text.
        /// </summary>
        static readonly string[] Feedbacks =
        {
            "fullScoresLessMinText", "Full marks, and quick!", "fullScoresMoreMinText", "Full marks, take less time next time",
            "QuizNotDoneText", "Do not forget the quiz", "QuizScoresEqual0Text", "Read the steps again",
            "QuizScoresLess50Text", "Under half of the quiz", "QuizScoresMore50Text", "Over half of the quiz",
            "WithoutQuizScoresEqual0Text", "Alone, and no quiz answer right",
            "WithoutFullScoresLessMinText", "Alone, full marks and quick",
        };

        /// <summary>The lab with the platform's scores (60 for the steps, 40 for the quiz), the progress bar,
        /// the time recorder and the summary inside the final panel.</summary>
        void SummaryLab(params InstructionElement[] steps)
        {
            Lab(steps, Feedbacks);
            ExpirmentDataManager data = ExpirmentDataManager.instance;
            LabTest.Serialized(data.userExpirmentsData);
            data.scoreSteps = 60;
            data.scoreQuiz = 40;
            Make<EventsManager>("EventsManager").gameObject.SetActive(true);
            ProgressSlider progress = LabTest.Serialized(Make<ProgressSlider>("Progress"));
            progress.gameObject.AddComponent<Slider>();
            foreach (string f in new[] { "currenIndextText", "maxText" }) Set(progress, f, Make<Text>(f));
            foreach (string f in new[] { "currentTextTmpro", "maxTextTmpro", "percntageText" }) Set(progress, f, Make<TextMeshProUGUI>(f));
            progress.gameObject.SetActive(true);
            SetUserStatisticsManager statistics = Make<SetUserStatisticsManager>("Statistics");
            // The recorder reads Timer1's count, so the summary time comes from that one clock.
            statistics.timer1 = Timer1.instance;
            statistics.gameObject.SetActive(true);
            // Placed under panel 6, the summary shows only once the final panel opens, which is
            // why the first test checks activeInHierarchy.
            summary = Make<ExperimentSummary>("Summary", panels[6].transform);
            summary.experimentTotalScore = Make<TextMeshProUGUI>("Total", summary.transform);
            summary.experimentScoreText = Make<TextMeshProUGUI>("Steps", summary.transform);
            summary.experimentQuizScore = Make<TextMeshProUGUI>("Quiz", summary.transform);
            summary.experimentTime = Make<TextMeshProUGUI>("Time", summary.transform);
            summary.feedbackText = Make<TextMeshProUGUI>("Feedback", summary.transform);
            summary.gameObject.SetActive(true);
            // One frame lets every component start before a test acts.
            Host.Frame();
        }

        /// <summary>The five-question quiz (here two questions, the first answer right), its panel shown by a step.</summary>
        GameObject Quiz()
        {
            quizPanel = Make<QuizFivePanel>("QuizFivePanel");
            quizPanel.mainLoclizePanels = new[] { new GameObject("Ar"), new GameObject("En") };
            quizPanel.questionText = Make<TextMeshProUGUI>("Question");
            quizPanel.currentQuestionNText = Make<TextMeshProUGUI>("Number");
            quizPanel.progressSlider = Make<Slider>("QuizProgress");
            quizPanel.containerAnswers = new ContainerAnswers[0];
            quizPanel.quizElementsPanel = new GameObject("Elements");
            quizPanel.endPanel = new GameObject("End");
            quizPanel.closeButton = Make<Button>("Close");
            quizPanel.answerElements1 = new AnswerElementButton[2];
            for (int i = 0; i < 2; i++)
            {
                AnswerElementButton answer = Make<Button>("Answer" + i, quizPanel.transform).gameObject.AddComponent<AnswerElementButton>();
                answer.answerText = Make<TextMeshProUGUI>("Text", answer.transform);
                answer.answerText.gameObject.SetActive(true);
                answer.gameObject.SetActive(true);
                quizPanel.answerElements1[i] = answer;
            }
            QuestionElment Question(string text) => new QuestionElment
            {
                typeQuestion = TypeQuestion.MultipleChoice,
                questionText = text,
                answerElement = new[] { new AnswerElement { anserText = "Boiling", isTrue = true }, new AnswerElement { anserText = "Melting" } }
            };
            QuizFiveQuestionsMaanger quiz = Make<QuizFiveQuestionsMaanger>("Quiz");
            quiz.quizPanel = quizPanel;
            var questions = new QuestionLanguageElment { questionElment = new[] { Question("Water at 100 C is..."), Question("Bubbles in the water mean...") } };
            // The same question set serves both languages.
            quiz.questionsLanguages = new[] { questions, questions };
            quiz.gameObject.SetActive(true);
            return quizPanel.gameObject;
        }

        void Answer(int index) => Host.Click(quizPanel.answerElements1[index].GetComponent<Button>());

        [Fact]
        public void SummaryOpensAtTheEndWithTheScoresTheTimeAndAFeedback()
        {
            InstructionElement quizStep = Step("Answer the quiz");
            SummaryLab(Step("Welcome", auto: true), Step("Heat the water"), quizStep, Step("The end"));
            // The step shows the quiz panel when it becomes current.
            quizStep.activeObjects = new[] { Quiz() };
            SelectPlayTypePanel play = LabTest.Serialized(Make<SelectPlayTypePanel>("SelectPlayType"));
            Button withInstructions = Make<Button>("WithInstructions");
            Set(play, "withInstructionButton", withInstructions);
            Set(play, "withoutInstructionButton", Make<Button>("WithoutInstructions"));
            // Play starts at step 1, so Welcome is passed and the board opens on "Heat the water".
            Set(play, "nextInstructionIndex", 1);
            foreach (Component c in new Component[] { play, withInstructions }) c.gameObject.SetActive(true);
            Host.Frame();

            Host.Click(withInstructions);
            Assert.Equal("Heat the water", boardText.text);
            Assert.Equal(30, ExpirmentDataManager.instance.ScorePoint);      // half the steps, half the step points
            // 80 seconds on step 1; with the 45 seconds on step 2 this makes 125 s, shown as
            // 00:02:05.
            Host.Seconds(80f);
            ListInstructionsManager.instance.SetComplete();
            Host.Click(next);
            Assert.True(quizPanel.gameObject.activeSelf);
            Assert.False(summary.gameObject.activeInHierarchy);
            Host.Seconds(45f);
            // Answer 0 is "Boiling", the right one in both questions, so the quiz scores 40 of 40.
            Answer(0);
            Answer(0);
            ListInstructionsManager.instance.SetComplete();
            Host.Click(next);
            Host.Seconds(30f);                                // time after the end is not counted

            Assert.True(summary.gameObject.activeInHierarchy);
            Assert.Equal("60/60", summary.experimentScoreText.text);
            Assert.Equal("40/40", summary.experimentQuizScore.text);
            Assert.Equal("100/100", summary.experimentTotalScore.text);
            Assert.Equal("00:02:05", summary.experimentTime.text);
            Assert.Equal("Full marks, and quick!", summary.feedbackText.text);
            // Step index and seconds for each timed step.
            Assert.Equal("1:80;2:45", string.Join(";", ExpirmentDataManager.instance.StepTimeDatas.Select(step => step.stepIndex + ":" + step.time)));
            Assert.Empty(Host.Exceptions);
        }
    

        [Fact]
        public void FeedbackFollowsTheQuizBandTheTimeAndThePlayType()
        {
            SummaryLab(Step("Welcome", auto: true), Step("The end"));
            ExpirmentDataManager data = ExpirmentDataManager.instance;
            data.ExpiremntType = ExpiremntType.Instruction;
            ListInstructionsManager.instance.PalyNext();
            Host.Click(next);
            // Sets the quiz mark as a percent, lets a frame redraw the summary and reads its
            // feedback.
            string Feedback(float mark)
            {
                data.FullMark = mark;
                Host.Frame();
                return summary.feedbackText.text;
            }

            // 60 step points plus nothing for the quiz.
            Assert.Equal("60/100", summary.experimentTotalScore.text);
            Assert.Equal("Do not forget the quiz", summary.feedbackText.text);    // no quiz in this lab
            // With a quiz manager in the scene the feedback follows the quiz band instead of
            // asking for the quiz.
            Make<QuizFiveQuestionsMaanger>("Quiz").gameObject.SetActive(true);
            Assert.Equal("Under half of the quiz", Feedback(25f));
            // 25 percent of the 40 quiz points is 10.
            Assert.Equal("10/40", summary.experimentQuizScore.text);
            Assert.Equal("Over half of the quiz", Feedback(50f));             // exactly half counts as over
            Assert.Equal("Read the steps again", Feedback(0f));
            // 660 seconds falls on the slow side of the time limit; 300 seconds, set below, falls
            // on the quick side.
            data.Time = 11 * 60;
            Assert.Equal("Full marks, take less time next time", Feedback(100f));
            Assert.Equal("00:11:00", summary.experimentTime.text);

            data.ExpiremntType = ExpiremntType.WithoutInstruction;           // zero in the quiz is said before the time
            Assert.Equal("Alone, and no quiz answer right", Feedback(0f));
            data.Time = 5 * 60;
            Assert.Equal("Alone, full marks and quick", Feedback(100f));
            // Full mark 100 gives 60 + 40.
            Assert.Equal("100/100", summary.experimentTotalScore.text);
            Assert.Empty(Host.Exceptions);
        }
    }
}
