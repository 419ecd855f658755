/*
 * Runs a sequence of quiz questions taken from the QuestionLocalize entry picked by
 * SettingsManager's language index. It fills the QuizPanel UI for either a choose-answer question
 * or a drag question. Answer buttons are pooled and reused across questions, while draggable items
 * are destroyed and rebuilt for every drag question. NextQuestion and PreviusQuestion move
 * currentQuestionIndex and rebuild the screen through CreateQuestion. After the last question,
 * control passes to ListInstructionsManager.
 */
using AutoLocalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class QuizManager : MonoBehaviour
    {

        /// <summary>
        /// Set in Awake to the last QuizManager that woke. QuizPanel reads it in OnEnable and
        /// Start, so Awake must have run before then.
        /// </summary>
        public static QuizManager instance;
        public QuizPanel quizPanel;
        [SerializeField]
        private QuestionLocalize[] questions;
        [SerializeField]
        private AudioSource audioSource;
        [SerializeField]
        private AudioClip correctAnswerSound;
        [SerializeField]
        private AudioClip wrongAnswerSound;

        /// <summary>
        /// Counts IncreaseDraggedItems calls toward the two that finish a drag step.
        /// </summary>
        int draggedcounter;

        /// <summary>
        /// Reads from currentLocalizeIndex, so it matches the current language only after
        /// CreateQuestion has set that index.
        /// </summary>
        public int LineSpace { get { return questions[currentLocalizeIndex].lineSpace; } }
        /// <summary>
        /// Pool of answer buttons kept across questions. While active, position i shows answers[i]
        /// of the current question.
        /// </summary>
        List<GameObject> answersGameObjects = new List<GameObject>();
        List<GameObject> draggedItemsGameObjects = new List<GameObject>();
        public int currentQuestionIndex;
        public int currentLocalizeIndex;
        internal QuestionLocalize[] Questions { get => questions; set => questions = value; }
        /// <summary>
        /// Counts language entries, not questions, because Awake takes it from questions.Length.
        /// </summary>
        public int quizCount;

        public QuizType CurrentQuizType
        {
            get { return Questions[currentLocalizeIndex].questions[currentQuestionIndex].quizType; }
        }
        private void Awake()
        {
            instance = this;
            quizCount = questions.Length;
        }

        /// <summary>
        /// With haveReplaciment true, the pooled button at answerIndex is reactivated and
        /// relabelled. Otherwise a new button is instantiated under answersContainer, given the
        /// line spacing and its index, and appended to the pool. On that path answerIndex must
        /// equal the pool size so that positions line up.
        /// </summary>
        private void CreateAnswer(int questionindex, int answerIndex, bool haveReplaciment)
        {
            if (haveReplaciment)
            {
                if (!answersGameObjects[answerIndex].activeSelf)
                {
                    answersGameObjects[answerIndex].SetActive(true);
                }
                answersGameObjects[answerIndex].transform.GetChild(0).GetComponent<Text>().text =
                AutoLocalization.LanguageManager.instance.FixArabicText(questions[currentLocalizeIndex].questions[questionindex].answers[answerIndex].text);
            }
            else
            {
                GameObject instance = Instantiate(quizPanel.answer, quizPanel.answersContainer.transform);
                instance.transform.GetChild(0).GetComponent<Text>().lineSpacing = LineSpace;
                instance.transform.GetChild(0).GetComponent<Text>().text =
                AutoLocalization.LanguageManager.instance.FixArabicText(questions[currentLocalizeIndex].questions[questionindex].answers[answerIndex].text);
                instance.GetComponent<AnswerButton>().SetIndex(answerIndex);
                answersGameObjects.Add(instance);
            }
        }
        public void CreateQuestion()
        {
            // The language is read again on every build, so a language change appears at the next
            // question shown.
            currentLocalizeIndex = SettingsManager.instance.OtherLanguageIndex;
            quizPanel.questionText.text = AutoLocalization.LanguageManager.instance.FixArabicText( questions[currentLocalizeIndex].questions[currentQuestionIndex].text);
            quizPanel.questionText.font = questions[currentLocalizeIndex].font;
            if (questions[currentLocalizeIndex].questions[currentQuestionIndex].quizType == QuizType.ChoseAnswer)
            {
                quizPanel.ChosseAnswerPanels();
                CreateAnswerProcess();
            }
            else if (questions[currentLocalizeIndex].questions[currentQuestionIndex].quizType == QuizType.DragAnswer || questions[currentLocalizeIndex].questions[currentQuestionIndex].quizType == QuizType.Drag)
            {
                quizPanel.DragAnswerPanels();
                // Items from the previous drag question are destroyed before the new set is made,
                // so they do not pile up.
                foreach (var item in draggedItemsGameObjects)
                {
                    Destroy(item);
                }
                draggedItemsGameObjects.Clear();
                for (int i = 0; i < questions[currentLocalizeIndex].questions[currentQuestionIndex].draggedItems.Length; i++)
                {
                    CreateDraggableItems(i);
                }
            }

            // Each question's own clip plays as a one-shot on the shared source.
            audioSource.PlayOneShot(questions[currentLocalizeIndex].questions[currentQuestionIndex].soundClip);
        }

        /// <summary>
        /// Matches the pool to the answer count. With 3 pooled buttons and 5 answers, it relabels 3
        /// and creates 2. With 5 pooled and 3 answers, it relabels 3 and hides the last 2, keeping
        /// them for later questions.
        /// </summary>
        private void CreateAnswerProcess()
        {
            int answerCount = questions[currentLocalizeIndex].questions[currentQuestionIndex].answers.Length;
            if (answersGameObjects.Count == answerCount)
            {
                for (int a = 0; a < answerCount; a++)
                {
                    CreateAnswer(currentQuestionIndex, a, true);
                }
            }
            else if (answersGameObjects.Count < answerCount)
            {
                for (int a = 0; a < answersGameObjects.Count; a++)
                {
                    CreateAnswer(currentQuestionIndex, a, true);
                }
                for (int a = answersGameObjects.Count; a < answerCount; a++)
                {
                    CreateAnswer(currentQuestionIndex, a, false);
                }
            }
            else if (answersGameObjects.Count > answerCount)
            {
                for (int a = 0; a < answerCount; a++)
                {
                    CreateAnswer(currentQuestionIndex, a, true);
                }
                for (int a = answerCount; a < answersGameObjects.Count; a++)
                {
                    answersGameObjects[a].SetActive(false);
                }
            }
        }

        private void CreateSlots (int index)
        {
            GameObject instance = Instantiate(quizPanel.slot, quizPanel.itemsSlotsContainer.transform);
            instance.GetComponent<ItemSlotData>().index = questions[currentLocalizeIndex].questions[currentQuestionIndex].draggedItems[index].orderIndex;
        }
        /// <summary>
        /// CreateQuestion calls this only for Drag and DragAnswer, which go to the horizontal and
        /// vertical containers. The question sprite is set again on every call.
        /// </summary>
        private void CreateDraggableItems(int index)
        {
            GameObject containerParent = null;
            switch (CurrentQuizType)
            {
                case QuizType.ChoseAnswer:
                    containerParent = quizPanel.answersContainer;
                    break;
                case QuizType.Drag:
                    containerParent = quizPanel.draggableItemsContainerHorizontal;
                    break;
                case QuizType.DragAnswer:
                    containerParent = quizPanel.draggableItemsContainerVertical;
                    break;
            }

            quizPanel.imageHolder.sprite = questions[currentLocalizeIndex].questions[currentQuestionIndex].sprite;
            GameObject instance = Instantiate(quizPanel.draggedItem, containerParent.transform);
            instance.transform.GetChild(0).GetComponent<Text>().lineSpacing = LineSpace;
            instance.transform.GetChild(0).GetComponent<Text>().text = AutoLocalization.LanguageManager.instance.FixArabicText(questions[currentLocalizeIndex].questions[currentQuestionIndex].draggedItems[index].text);
            // The item carries its orderIndex from the question data on its ItemSlotData.
            instance.GetComponent<ItemSlotData>().orderIndex = questions[currentLocalizeIndex].questions[currentQuestionIndex].draggedItems[index].orderIndex;
            draggedItemsGameObjects.Add(instance);
        }
        /// <summary>
        /// An answer is right when its mark is positive; a zero or negative mark is wrong. index
        /// must lie inside the current question's answers array.
        /// </summary>
        public bool CheckAnswer(int index)
        {
            if (questions[currentLocalizeIndex].questions[currentQuestionIndex].answers[index].mark > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Applies the same positive-mark rule to the answers array, not to draggedItems.
        /// </summary>
        public bool CheckIfDraggedInRightPlace(int index)
        {
            if (questions[currentLocalizeIndex].questions[currentQuestionIndex].answers[index].mark > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Only active buttons are coloured, so hidden pooled buttons beyond the current answer
        /// count never index past the answers array.
        /// </summary>
        public void ChangesButtonsColor()
        {
            for (int i = 0; i < answersGameObjects.Count; i++)
            {
                if (answersGameObjects[i].activeSelf)
                {
                    if (CheckAnswer(i))
                    {

                        answersGameObjects[i].GetComponent<Image>().color = Color.green;
                    }
                    else
                    {
                        answersGameObjects[i].GetComponent<Image>().color = Color.red;
                    }
                }
            }
        }
        /// <summary>
        /// Resets every pooled button, hidden ones included, so reused buttons start white.
        /// </summary>
        private void ResetColor()
        {
            foreach (var item in answersGameObjects)
            {
                item.GetComponent<Image>().color = Color.white;
            }
        }
        public void NextQuestion()
        {
            // True on the last question: with 4 questions, index 3 is greater than 2. In that case
            // the quiz hands over to ListInstructionsManager and shows the main panel instead of
            // advancing.
            if (currentQuestionIndex > questions[currentLocalizeIndex].questions.Length - 2)
            {
                audioSource.Stop();
                ListInstructionsManager.instance.PalyNext();
                UIReferences.instance.mainPanel.SetActive(true);
                return;
            }
            int answerCount = 0;
            if (questions[currentLocalizeIndex].questions[currentQuestionIndex].quizType == QuizType.ChoseAnswer)
            {
                answerCount = questions[currentLocalizeIndex].questions[currentQuestionIndex].answers.Length;
            }
            else
            {
                answerCount = questions[currentLocalizeIndex].questions[currentQuestionIndex].draggedItems.Length;
            }
            // Colours and audio are cleared before the index moves, so the next question starts
            // neutral and its clip does not overlap the old one.
            ResetColor();
            audioSource.Stop();
            currentQuestionIndex++;
            CreateQuestion();
        }
        public void PreviusQuestion()
        {
            // Does nothing at the first question.
            if (currentQuestionIndex == 0)
            {
                return;
            }
            ResetColor();
            currentQuestionIndex--;
            CreateQuestion();
        }
        public void PlayCorrectAnswerSound()
        {
            audioSource.PlayOneShot(correctAnswerSound);
        }
        public void PlayWrongAnswerSound()
        {
            audioSource.PlayOneShot(wrongAnswerSound);
        }

        /// <summary>
        /// Every second call resets the counter, plays the correct sound and finishes the step one
        /// second later. Odd-numbered calls only count.
        /// </summary>
        public void IncreaseDraggedItems()
        {
            draggedcounter++;
            if (draggedcounter >= 2)
            {
                draggedcounter = 0;
                PlayCorrectAnswerSound();
                StartCoroutine(FininshQuiz());
            }
        }
        IEnumerator FininshQuiz()
        {
            yield return new WaitForSeconds(1);
            ListInstructionsManager.instance.PalyNext();
        }

        /// <summary>
        /// Must be started with StartCoroutine. It shows the colour for one second, then sets the
        /// image back to white.
        /// </summary>
        public IEnumerator ChangeItemColor(Image image, Color color)
        {
            image.color = color;
            yield return new WaitForSeconds(1);
            image.color = Color.white;
        }
    }

}
