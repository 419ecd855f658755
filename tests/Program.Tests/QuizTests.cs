/*
 * Runs the lab's quiz components inside a LabScene. Each test builds a step list with Lab and
 * Step, wires the quiz's serialized references by hand, activates the needed GameObjects and
 * advances a frame. It then drives clicks, typing, drags and time through Host. The tests cover
 * the teacher pre-quiz writing its answers to ExpirmentDataManager, a card-ordering quiz that
 * holds a step open, a multiple-choice panel with feedback, the five-question quiz mark, and the
 * JSON-driven QuizManager moving from a drag question to a choice question. Each test asserts at
 * the end that Host recorded no exceptions.
 */
using AutoLocalization;
using StandIn;
using System.Collections.Generic;
using System.Linq;
using QuizTemplate;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class QuizTests : LabScene
    {
        /// <summary>
        /// With no arguments this gives an empty array, which the essay question uses.
        /// </summary>
        static AnswerQuestion[] Answers(params string[] texts) => texts.Select(t => new AnswerQuestion { answer = t }).ToArray();

        /// <summary>
        /// The pre button is still hidden on the step PalyNext reaches and appears after one click
        /// on next. The quiz shows its two questions in order, keeps a single choice for the
        /// choose-one question, and enables exit only once the essay holds text. On exit, the
        /// chosen and typed answers are written into the pre-built result entries.
        /// </summary>
        [Fact]
        public void TeacherPreQuizOpensOnTheSecondStepAndKeepsTheChosenAndTypedAnswers()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Look at the litmus"), Step("Add the acid"), Step("Write the result"), Step("The end") });
            Make<EventsManager>("EventsManager").gameObject.SetActive(true);
            var questions = new[]
            {
                new TeacherQuestionReceveData { type = "Choose One Of Many", question = "What colour is litmus in acid?", answers = Answers("Red", "Blue") },
                new TeacherQuestionReceveData { type = "Essay", question = "Why does it change?", answers = Answers() },
            };
            // One result entry is made per question, with the same type and an empty answers list.
            // The quiz fills these, and the final checks read them back by index.
            ExpirmentDataManager.instance.preTeacherQuestionResult = new TeacherQuestionResult
            {
                answer_unity = questions.Select(q => new TeacherQuestionResultData { type = q.type, answers = new List<AnswerQuestion>() }).ToArray()
            };
            QuizTeacher quiz = Make<QuizTeacher>("QuizTeacher");
            quiz.preTeacherQuestion = new TeacherQuestionReceve { questions = questions };
            quiz.questionPanel = new GameObject("QuestionPanel");
            quiz.questionPanel.SetActive(false);
            quiz.questionText = Make<TextMeshProUGUI>("Question");
            quiz.questionFixerText = quiz.questionText.gameObject.AddComponent<ArabicFixerTMPRO>();
            quiz.answerInputField = Make<TMP_InputField>("Essay");
            quiz.answerButtonPanel = new GameObject("AnswerButtons");
            // There are three buttons for a two-answer question; the check below expects only the
            // first two to be shown.
            quiz.answerButtons = new AnswerButtonElement[3];
            for (int i = 0; i < 3; i++)
            {
                AnswerButtonElement a = quiz.answerButtons[i] = Make<AnswerButtonElement>("Answer" + i);
                a.button = a.gameObject.AddComponent<Button>();
                a.image = a.gameObject.AddComponent<Image>();
                a.answerText = Make<TextMeshProUGUI>("AnswerText" + i, a.transform);
            }
            quiz.progressSliders = new[] { Make<Slider>("Progress") };
            quiz.progressSlidersValue = new[] { Make<TextMeshProUGUI>("ProgressValue") };
            Button[] buttons = new[] { "Pre", "Post", "Next", "Previous", "Close", "Exit" }.Select(n => Make<Button>(n)).ToArray();
            quiz.preButton = buttons[0]; quiz.postButton = buttons[1]; quiz.nextButton = buttons[2];
            quiz.previousButton = buttons[3]; quiz.closeButton = buttons[4]; quiz.exitButton = buttons[5];
            quiz.gameObject.SetActive(true);
            foreach (var a in quiz.answerButtons) a.answerText.gameObject.SetActive(true);
            // Next, previous, close and exit are activated here, but pre and post are not. The
            // question panel was set inactive above, so the test can see the quiz open it.
            foreach (var c in new Component[] { quiz.questionText, quiz.answerInputField, quiz.progressSliders[0], quiz.progressSlidersValue[0], buttons[2], buttons[3], buttons[4], buttons[5] }) c.gameObject.SetActive(true);
            Host.Frame();

            ListInstructionsManager.instance.PalyNext();
            Assert.False(quiz.preButton.gameObject.activeSelf);
            Host.Click(next);
            Assert.True(quiz.preButton.gameObject.activeSelf);

            Host.Click(quiz.preButton);
            Assert.True(quiz.questionPanel.activeSelf);
            Assert.Equal("What colour is litmus in acid?", quiz.questionText.text);
            Assert.Equal(new[] { "Red", "Blue" }, quiz.answerButtons.Where(a => a.gameObject.activeSelf).Select(a => a.answerText.text));
            // Next stays hidden until an answer is chosen.
            Assert.False(quiz.nextButton.gameObject.activeSelf);
            Host.Click(quiz.answerButtons[1].button);
            Host.Click(quiz.answerButtons[0].button);
            // Blue was clicked first, then Red. Only Red keeps selectColor and Blue goes back to
            // clear, so the question keeps one selection.
            Assert.Equal(quiz.selectColor, quiz.answerButtons[0].image.color);
            Assert.Equal(Color.clear, quiz.answerButtons[1].image.color);
            Host.Click(quiz.nextButton);

            Assert.Equal("Why does it change?", quiz.questionText.text);
            // On the second of two questions the progress text reads 2, so it counts the current
            // question from 1.
            Assert.Equal("2", quiz.progressSlidersValue[0].text);
            Assert.True(quiz.answerInputField.gameObject.activeSelf);
            // Typing x and then a backspace leaves the essay empty, and exit must stay hidden; it
            // appears once real text is typed.
            Host.Type(quiz.answerInputField, "x\b");
            Assert.False(quiz.exitButton.gameObject.activeSelf);
            Host.Type(quiz.answerInputField, "It is an acid");
            Assert.True(quiz.exitButton.gameObject.activeSelf);
            Host.Click(quiz.exitButton);

            Assert.False(quiz.questionPanel.activeSelf);
            Assert.False(quiz.preButton.gameObject.activeSelf);
            var result = ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity;
            // Each result entry holds exactly one answer: the chosen button's text for the choice
            // question and the typed text for the essay.
            Assert.Equal("Red", result[0].answers.Single().answer);
            Assert.Equal("It is an acid", result[1].answers.Single().answer);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Two zones, each calling CompleteQuiz on drop, take three cards. Zone 0 accepts the first
        /// card and refuses a second one, which ends up back in the Cards column. Next must not
        /// leave the ordering step until both zones hold a card.
        /// </summary>
        [Fact]
        public void OrderQuizCompletesTheStepOnceEveryZoneHoldsACardAndAFullZoneRefusesAnother()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Order the steps of the experiment"), Step("The end") });
            Cameras();
            Canvas canvas = Make<Canvas>("Canvas");
            Transform panel = Make<RectTransform>("Panel", canvas.transform);
            Transform column = Make<RectTransform>("Cards", panel);
            OrderQuiz quiz = Make<OrderQuiz>("OrderQuiz");
            var zones = new Quiz.DropZone[2];
            var cards = new Quiz.DraggableCard[3];
            for (int i = 0; i < 3; i++)
            {
                cards[i] = Make<Quiz.DraggableCard>("Card" + i, column);
                cards[i].gameObject.AddComponent<CanvasGroup>();
                Set(cards[i], "canvas", canvas);
                cards[i].gameObject.SetActive(true);
            }
            for (int i = 0; i < 2; i++)
            {
                zones[i] = Make<Quiz.DropZone>("Zone" + i, panel);
                zones[i].OnDropEvent = new UnityEngine.Events.UnityEvent();
                zones[i].OnDropEvent.AddListener(quiz.CompleteQuiz);
                zones[i].gameObject.SetActive(true);
            }
            // trueOrder follows the zone index. The step still completes with card 1 in zone 0 and
            // card 0 in zone 1, since the cards carry no order of their own here.
            Set(quiz, "elmentOrders", zones.Select((z, i) => new ElmentOrder { dropZone = z, trueOrder = i }).ToArray());
            foreach (var c in new Component[] { canvas, panel, column, quiz }) c.gameObject.SetActive(true);
            Host.Frame();
            ListInstructionsManager.instance.PalyNext();
            Host.Click(next);

            Host.Drag(cards[1].gameObject, Vector2.zero, new Vector2(100, 0), zones[0].gameObject);
            Host.Drag(cards[2].gameObject, Vector2.zero, new Vector2(100, 0), zones[0].gameObject);
            Host.Seconds(1.1f);
            // Card 1 is reparented under zone 0, and card 2, dropped on the same zone, is under
            // the Cards column again.
            Assert.Same(zones[0].transform, cards[1].transform.parent);
            Assert.Same(column, cards[2].transform.parent);
            // Zone 1 is still empty, so next leaves the board on the ordering step.
            Host.Click(next);
            Assert.Equal("Order the steps of the experiment", boardText.text);

            Host.Drag(cards[0].gameObject, Vector2.zero, new Vector2(100, 50), zones[1].gameObject);
            Host.Seconds(1.1f);
            Host.Click(next);
            Assert.Equal("The end", boardText.text);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Wood and Glass have mark 0 and Copper has mark 1. A wrong answer turns red and blocks
        /// the other buttons until 2.6 seconds have passed, when it is white again and everything
        /// is clickable. Wood also has feedback, so 2.1 seconds after it is clicked the message
        /// shows that text and the quiz panel hides; 3 seconds later they swap back. The right
        /// answer turns green, sets answerd, and 2.1 seconds later raises nextStepOrder1 once and
        /// shows panels[3].
        /// </summary>
        [Fact]
        public void MultipleChoiceMarksWrongAnswersRedShowsTheirFeedbackAndMovesOnAfterTheRightOne()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Answer the question"), Step("The end") });
            // The fourth UI element of language 1 is named FeedBackPanel, and the last check
            // expects panels[3] to be shown.
            UIReferncePanels.instance.languageUIElemnets[1].uIObjectElemnets[3].name = "FeedBackPanel";
            Make<EventsManager>("EventsManager").gameObject.SetActive(true);
            int nextStep = 0;
            // nextStepOrder1 is static, so the counter is subscribed on the type itself rather
            // than on the EventsManager just made.
            EventsManager.nextStepOrder1 += () => nextStep++;
            QuizPanelManger quiz = Make<QuizPanelManger>("QuizPanelManger");
            quiz.audioSource = quiz.gameObject.AddComponent<AudioSource>();
            quiz.trueColor = Color.green;
            quiz.falseColor = Color.red;
            quiz.quizPanel = new GameObject("QuizPanel");
            quiz.feedBackPanel = Make<FeedBackPanel>("FeedBack");
            GameObject message = new GameObject("Message");
            message.transform.SetParent(quiz.feedBackPanel.transform, false);
            quiz.feedBackPanel.text = Make<TextMeshProUGUI>("FeedBackText", message.transform);
            quiz.feedBackPanel.img = Make<Image>("FeedBackImage", message.transform);
            quiz.answeElements = new[] { ("Wood", 0f), ("Copper", 1f), ("Glass", 0f) }.Select(a =>
            {
                AnsweElement e = Make<AnsweElement>(a.Item1);
                e.gameObject.AddComponent<Button>();
                e.colorImg = e.gameObject.AddComponent<Image>();
                e.text = Make<TextMeshProUGUI>("Text", e.transform);
                e.answer = a.Item1;
                e.mark = a.Item2;
                return e;
            }).ToArray();
            quiz.answeElements[0].showFeedBack = true;
            quiz.answeElements[0].feedback = "Wood does not carry heat";
            foreach (var e in quiz.answeElements) { e.text.gameObject.SetActive(true); e.gameObject.SetActive(true); }
            foreach (var c in new Component[] { quiz.feedBackPanel.text, quiz.feedBackPanel.img, quiz.feedBackPanel, quiz }) c.gameObject.SetActive(true);
            Host.Frame();
            // The test never assigns e.button; it is read after the first frame, when each element
            // is expected to have filled it in.
            Button[] answers = quiz.answeElements.Select(e => e.button).ToArray();
            Assert.Equal(new[] { "Wood", "Copper", "Glass" }, quiz.answeElements.Select(e => e.text.text));

            Host.Click(answers[2]);
            Assert.Equal(Color.red, quiz.answeElements[2].colorImg.color);
            Assert.False(answers[1].interactable);
            Host.Seconds(2.6f);
            Assert.Equal(Color.white, quiz.answeElements[2].colorImg.color);
            Assert.True(answers[1].interactable);

            Host.Click(answers[0]);
            Host.Seconds(2.1f);
            Assert.True(message.activeSelf);
            Assert.Equal("Wood does not carry heat", quiz.feedBackPanel.text.text);
            Assert.False(quiz.quizPanel.activeSelf);
            Host.Seconds(3f);
            Assert.False(message.activeSelf);
            Assert.True(quiz.quizPanel.activeSelf);
            Assert.True(answers[1].interactable);

            Host.Click(answers[1]);
            Assert.Equal(Color.green, quiz.answeElements[1].colorImg.color);
            Assert.True(quiz.answerd);
            Host.Seconds(2.1f);
            Assert.Equal(1, nextStep);
            Assert.True(panels[3].activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// The right answers are at indexes 0, 1 and 0, and the first button is clicked each time.
        /// That is right, wrong, right: 2 of 3, so FullMark is expected to be 2/3 × 100 ≈ 66.67.
        /// The last answer shows the end panel and the close button and hides the question
        /// elements.
        /// </summary>
        [Fact]
        public void FiveQuestionsQuizCountsTheRightAnswersAndGivesTheMarkAtTheEnd()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Take the quiz") });
            Make<EventsManager>("EventsManager").gameObject.SetActive(true);
            QuizFive.QuestionElment Question(string text, int right, params string[] answers) => new QuizFive.QuestionElment
            {
                questionText = text,
                answerElement = answers.Select((a, i) => new QuizFive.AnswerElement { anserText = a, isTrue = i == right }).ToArray()
            };
            var questions = new[] { Question("Which metal rusts?", 0, "Iron", "Gold"), Question("Water boils at", 1, "50", "100", "150"), Question("Salt is", 0, "A compound", "An element") };
            QuizFive.QuizFiveQuestionsMaanger manager = Make<QuizFive.QuizFiveQuestionsMaanger>("QuizFive");
            // Only the second language entry holds questions, and the answer buttons sit under the
            // En panel, mainLoclizePanels[1]. The quiz is therefore expected to use language 1.
            manager.questionsLanguages = new[] { new QuizFive.QuestionLanguageElment(), new QuizFive.QuestionLanguageElment { questionElment = questions } };
            QuizFive.QuizFivePanel panel = manager.quizPanel = Make<QuizFive.QuizFivePanel>("QuizFivePanel");
            panel.mainLoclizePanels = new[] { new GameObject("Ar"), new GameObject("En") };
            panel.questionText = Make<TextMeshProUGUI>("Question", panel.transform);
            panel.containerAnswers = new QuizFive.ContainerAnswers[0];
            panel.answerElements1 = Enumerable.Range(0, 3).Select(i =>
            {
                QuizFive.AnswerElementButton b = Make<QuizFive.AnswerElementButton>("Answer" + i, panel.mainLoclizePanels[1].transform);
                b.gameObject.AddComponent<Button>();
                b.answerText = Make<TextMeshProUGUI>("Text", b.transform);
                b.answerText.gameObject.SetActive(true);
                return b;
            }).ToArray();
            panel.endPanel = new GameObject("End");
            panel.endPanel.SetActive(false);
            panel.quizElementsPanel = new GameObject("Elements");
            panel.progressSlider = Make<Slider>("Progress");
            panel.currentQuestionNText = Make<TextMeshProUGUI>("Count");
            panel.closeButton = Make<Button>("Close");
            foreach (var c in new Component[] { manager, panel.questionText, panel.progressSlider, panel.currentQuestionNText, panel.closeButton, panel }) c.gameObject.SetActive(true);
            Host.Frames(2);
            Button[] answers = panel.answerElements1.Select(a => a.GetComponent<Button>()).ToArray();
            Assert.Equal("Which metal rusts?", panel.questionText.text);
            // The count reads current/total: 1/3 at the start and 3/3 on the last question.
            Assert.Equal("1/3", panel.currentQuestionNText.text);
            // The first question has two answers, so the third button stays hidden; close stays
            // hidden until the end.
            Assert.False(answers[2].gameObject.activeSelf);
            Assert.False(panel.closeButton.gameObject.activeSelf);

            Host.Click(answers[0]);
            Assert.Equal("Water boils at", panel.questionText.text);
            Assert.Equal(new[] { "50", "100", "150" }, panel.answerElements1.Select(a => a.answerText.text));
            Host.Click(answers[0]);
            Assert.Equal("3/3", panel.currentQuestionNText.text);
            Host.Click(answers[0]);

            Assert.Equal(200f / 3, ExpirmentDataManager.instance.FullMark, 2);
            Assert.True(panel.endPanel.activeSelf);
            Assert.False(panel.quizElementsPanel.activeSelf);
            Assert.True(panel.closeButton.gameObject.activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// The questions list is parsed from JSON with JsonUtility into Template.Type, looked up by
        /// name in QuizManager's assembly, and copied onto the manager with Set. The outer list's
        /// first entry is empty; the second holds a drag question (quizType 1) and then a choice
        /// question (quizType 0), and the test expects that second entry to be shown.
        /// </summary>
        [Fact]
        public void QuizShowsTheAnswersAndHidesTheDragContainersForAChoiceQuestionAfterADragQuestion()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Take the quiz") });
            UIReferences ui = Make<UIReferences>("UIReferences");
            ui.mainPanel = new GameObject("MainPanel");
            ui.switchersButton = new GameObject("Switchers");
            QuizManager manager = Make<QuizManager>("QuizManager");
            Set(manager, "audioSource", manager.gameObject.AddComponent<AudioSource>());
            // The single quotes keep the JSON readable inside a C# string and are turned into
            // double quotes before parsing.
            string json = ("{'questions':[{},{'questions':[{'quizType':1,'text':'Order the steps','draggedItems':[{'text':'Heat','orderIndex':0}]}," +
                "{'quizType':0,'text':'Which metal rusts?','answers':[{'text':'Iron','mark':1},{'text':'Gold','mark':0}]}]}]}").Replace('\'', '"');
            Set(manager, "questions", Get<object>(JsonUtility.FromJson(json, typeof(QuizManager).Assembly.GetType("Template.Type")), "questions"));
            Template.QuizPanel panel = manager.quizPanel = Make<Template.QuizPanel>("QuizPanel");
            panel.questionText = Make<Text>("Question", panel.transform);
            panel.imageHolder = Make<Image>("Image", panel.transform);
            panel.answer = Make<AnswerButton>("AnswerPrefab").gameObject;
            panel.answer.AddComponent<Button>();
            panel.answer.AddComponent<Image>();
            panel.draggedItem = Make<ItemSlotData>("DraggedPrefab").gameObject;
            foreach (GameObject prefab in new[] { panel.answer, panel.draggedItem })
            {
                Make<Text>("Text", prefab.transform).gameObject.SetActive(true);
                prefab.SetActive(true);
            }
            panel.itemsSlotsContainer = new GameObject("Slots");
            panel.answersContainer = new GameObject("Answers");
            panel.draggableItemsContainerHorizontal = new GameObject("DragHorizontal");
            panel.draggableItemsContainerVertical = new GameObject("DragVertical");
            foreach (Component c in new Component[] { ui, manager, panel.questionText, panel.imageHolder }) c.gameObject.SetActive(true);
            Host.Frame();

            // The panel is activated only after the manager's first frame, and its own first frame
            // shows the first question.
            panel.gameObject.SetActive(true);
            Host.Frame();
            Assert.Equal("Order the steps", panel.questionText.text);
            // A drag question hides the answers container.
            Assert.False(panel.answersContainer.activeSelf);

            manager.NextQuestion();
            Assert.Equal("Which metal rusts?", panel.questionText.text);
            Assert.True(panel.answersContainer.activeSelf);
            // One answer is built from the answer prefab for each JSON answer, in order.
            Assert.Equal(new[] { "Iron", "Gold" }, panel.answersContainer.GetComponentsInChildren<Text>().Select(t => t.text));
            // Both drag containers were active when built, so the choice question must hide them.
            Assert.False(panel.draggableItemsContainerHorizontal.activeSelf);
            Assert.False(panel.draggableItemsContainerVertical.activeSelf);
            Assert.Empty(Host.Exceptions);
        }
    }
}
