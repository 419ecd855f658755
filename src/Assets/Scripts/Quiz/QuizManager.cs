/*
 * Drives a localized quiz in a Unity scene. It picks a language set from questions, builds the UI
 * for one question on the QuizPanel that the question names, grades the player's input, and then
 * retries the question or moves on. CreateQuiz walks the normal questions, which sit below
 * popupStartIndex, and CreatePopUpQuiz cycles through the rest. Both go through CreateQuestion,
 * which dispatches on QuizType to a builder that reuses pooled GameObjects. The Check methods set
 * answerdCorrectly and call NextQuestion, which shows feedback, retries through BackToQuiz or
 * advances through PlayNext. Question indices, currentQuizPanel, the try counter and the pools are
 * shared state, so a question must be built before any check runs on it.
 */
using System.Collections;
using System.Collections.Generic;
using AutoLocalization;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace Quiz
{

    public class QuizManager : MonoBehaviour
    {


        /// <summary>
        /// Static handle assigned in Awake. If a scene has more than one QuizManager, the last one
        /// to wake overwrites it.
        /// </summary>
        public static QuizManager instance;
        [Header("Ui Reference")]

        private  QuizPanel currentQuizPanel;
        /// <summary>
        /// Indexed by each question's quizPanelindex. The chosen panel becomes currentQuizPanel,
        /// whose containers, prefabs and texts every builder and check uses.
        /// </summary>
        public QuizPanel[] quizPanels;
        public Canvas canvas;


        [Space]
        [Header("Questions for quiz")]
        public QuestionLocalize[] questions;

        /* ******************************************Runtime Value  ******************************** */

        [Header("Runtime Value ")]
        public string quizType;
        /// <summary>
        /// Wrong answers allowed before the quiz moves on. NextQuestion and ShowFeedBack compare
        /// against it differently, as traced there.
        /// </summary>
        public int maxNumberOfTries = 3;
        /// <summary>
        /// Stays -1 until the first question is built. Afterwards it points at the question that
        /// the checks, NextQuestion and BackToQuiz read, whether that question is normal or pop-up.
        /// </summary>
        private int currentQuestionIndex = -1;

        /// <summary>
        /// Pools, one per question style. Entries outlive a question and are reused, hidden or
        /// replaced by the builders. The drag-and-drop card and slot lists are the exception: they
        /// are destroyed and rebuilt for every question.
        /// </summary>
        private List<GameObject> answerButtonsList = new List<GameObject>();
        private List<GameObject> choseFromDropDownList = new List<GameObject>();
        private List<GameObject> draggleCards = new List<GameObject>();
        private List<GameObject> itemsSlots = new List<GameObject>();
        private List<GameObject> fillEmptyFields = new List<GameObject>();
        private List<GameObject> mixed = new List<GameObject>();





        public AudioSource audioSource;
        /// <summary>
        /// Wrong attempts on the current question. It is reset to 0 whenever the question ends,
        /// correct or not.
        /// </summary>
        public int numberOfTries;
        /// <summary>
        /// Written by the Check methods and read by NextQuestion and ShowFeedBack to choose between
        /// advancing and retrying. It is cleared when a question ends.
        /// </summary>
        public bool answerdCorrectly;
        public AudioClip correctAnswerSound;
        public AudioClip wrongAnswerSound;

        /// <summary>
        /// Language set index into questions. Only CreateQuiz assigns it, so CreatePopUpQuiz uses
        /// whatever language the last normal question picked, or 0 before any.
        /// </summary>
        private int currentLocalizeIndex;
        /// <summary>
        /// When true, CreateQuiz takes the language from laguageIndex instead of SettingsManager.
        /// </summary>
        public bool isTesting;
        public int laguageIndex;
        /// <summary>
        /// Next normal question to show. PlayNext advances it only while quizType is normalQuiz.
        /// </summary>
        private int normalQuestionIndex;

        /// <summary>
        /// Boundary in each question array. Indices below it are normal questions, and indices from
        /// it to the end are pop-up questions.
        /// </summary>
        [SerializeField] private int popupStartIndex;

        /// <summary>
        /// Next pop-up question. It wraps back to popupStartIndex after the last question, as
        /// traced in CreatePopUpQuiz.
        /// </summary>
        private int popUpQuizIndex;

        /// <summary>
        /// Type of the question built last, including pop-ups and retries. GetCurrentQuizType
        /// returns it.
        /// </summary>
        private QuizType currentQuizType;

        private int lineSpace;

        /// <summary>
        /// Correct choices picked so far on a multiple-choice question. GetAnswerdCount compares it
        /// with the number of answers that have a positive mark.
        /// </summary>
        private int answersCount;
        /// <summary>
        /// Scratch counter used only inside CheckSelectdItems.
        /// </summary>
        private int selectedItemsCounter;
        /// <summary>
        /// Registers the singleton during Awake. For objects active at scene load this runs before
        /// any Start, so their Start can reach QuizManager.instance.
        /// </summary>
        void Awake()
        {

            instance = this;
        }


        /// <summary>
        /// Sets the grid layouts of the dropdown, fill-in and mixed panels. Language index 0
        /// anchors items at the upper right, and any other index anchors them at the upper left. It
        /// reads currentLocalizeIndex, while SetFeedBackText and CreateChoseAnwerQuestion read
        /// SettingsManager's index, so in testing mode the two can disagree.
        /// </summary>
        void SetLanguageAttributes()
        {
            if(currentLocalizeIndex>0)
            {

                currentQuizPanel.choseFromDropDownPanel.GetComponent<GridLayoutGroup>().startCorner = GridLayoutGroup.Corner.UpperLeft;
                currentQuizPanel.choseFromDropDownPanel.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
                
                currentQuizPanel.fillEmptyPanel.GetComponent<GridLayoutGroup>().startCorner = GridLayoutGroup.Corner.UpperLeft;
                currentQuizPanel.fillEmptyPanel.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
                
                currentQuizPanel.mixedPanel.GetComponent<GridLayoutGroup>().startCorner = GridLayoutGroup.Corner.UpperLeft;
                currentQuizPanel.mixedPanel.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
            }
            else
            {

                currentQuizPanel.choseFromDropDownPanel.GetComponent<GridLayoutGroup>().startCorner = GridLayoutGroup.Corner.UpperRight;
                currentQuizPanel.choseFromDropDownPanel.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperRight;
                
                currentQuizPanel.fillEmptyPanel.GetComponent<GridLayoutGroup>().startCorner = GridLayoutGroup.Corner.UpperRight;
                currentQuizPanel.fillEmptyPanel.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperRight;
                
                currentQuizPanel.mixedPanel.GetComponent<GridLayoutGroup>().startCorner = GridLayoutGroup.Corner.UpperRight;
                currentQuizPanel.mixedPanel.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperRight;
            }
        }


        /// <summary>
        /// Sets interactable on every pooled answer button, hidden ones included. It also starts
        /// each button's ResetButton coroutine with 1f, whatever value is passed. CheckAnswer
        /// disables the buttons while an answer is judged, and NextQuestion and ActiveAnswers
        /// enable them again.
        /// </summary>
        void ButtonInteractble(bool interactble)
        {

            foreach (GameObject button in answerButtonsList)
            {

                button.GetComponent<Button>().interactable = interactble;
                StartCoroutine(button.GetComponent<AnswerButton>().ResetButton(1f));
            }

        }

        /// <summary>
        /// Builds the normal question at normalQuestionIndex. The first bound check still uses the
        /// question index and language from the previous call. Building stops once
        /// normalQuestionIndex reaches popupStartIndex, so with popupStartIndex 5 the normal
        /// questions are 0 to 4.
        /// </summary>
        public void CreateQuiz()
        {
            if (currentQuestionIndex >= questions[currentLocalizeIndex].questions.Length)
            {
                return;
            }

            quizPanels[0].doneText.SetActive(false);

            // PlayNext switches on this string to decide which index to advance.
            quizType = "normalQuiz";

            // Reaching the pop-up boundary ends normal play without building anything.
            if (normalQuestionIndex == popupStartIndex)
            {

                return;
            }

            currentQuestionIndex = normalQuestionIndex;

            // Testing mode pins the language to laguageIndex. Otherwise the player's setting from
            // SettingsManager decides.
            if (isTesting )
            {
                currentLocalizeIndex = laguageIndex;
            }
            else
            {
                currentLocalizeIndex = SettingsManager.instance.OtherLanguageIndex;
            }

            // The question picks the panel. Fonts, sizes and line spacing then come from the
            // language set, so one panel can show every language.
            int quizPanelIndex = questions[currentLocalizeIndex].questions[currentQuestionIndex].quizPanelindex;

            currentQuizPanel = quizPanels[quizPanelIndex];

            lineSpace = questions[currentLocalizeIndex].lineSpace;

            currentQuizPanel.questionTmp.GetComponent<TextMeshProUGUI>().fontSize = questions[currentLocalizeIndex].FontSizeTMP;
            currentQuizPanel.questionTmp.GetComponent<TextMeshProUGUI>().font = questions[currentLocalizeIndex].tmpFont;
            currentQuizPanel.questionText.GetComponent<Text>().fontSize = questions[currentLocalizeIndex].FontSize;
            currentQuizPanel.feedBackText.GetComponent<TextMeshProUGUI>().fontSize = questions[currentLocalizeIndex].FontSizeTMP;
            currentQuizPanel.feedBackText1.fontSize = questions[currentLocalizeIndex].FontSize;
            currentQuizPanel.questionText.GetComponent<Text>().lineSpacing = lineSpace;
            currentQuizPanel.feedBackText1.lineSpacing = lineSpace;

            // Must run after currentQuizPanel is assigned, because it reconfigures that panel's
            // grids.
            SetLanguageAttributes();

            if (currentQuestionIndex >= questions[currentLocalizeIndex].questions.Length)
            {
                return;
            }

            // Normal questions play their question sound. Pop-up questions and retries pass false
            // and stay silent.
            CreateQuestion(currentQuestionIndex, true);

            // The hint panel is shown only for questions flagged showHint. Its text gets the
            // language set's line spacing and goes through FixArabicText.
            if(questions[currentLocalizeIndex].questions[currentQuestionIndex].showHint)
            {
                currentQuizPanel.hintText.lineSpacing = lineSpace;
                currentQuizPanel.hintText.text = LanguageManager.instance.FixArabicText(questions[currentLocalizeIndex].questions[currentQuestionIndex].hintText);
                currentQuizPanel.hintImage.sprite = questions[currentLocalizeIndex].questions[currentQuestionIndex].hintImage;
                currentQuizPanel.hintPanel.SetActive(true);

            }
            else
            {   
                currentQuizPanel.hintPanel.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the pop-up question at popUpQuizIndex. Unlike CreateQuiz, it sets no language,
        /// fonts, line spacing, grid direction or hint, and plays no question sound.
        /// </summary>
        public void CreatePopUpQuiz()
        {
            quizType = "popup";

            // Wraps the pop-up cycle. With 8 questions and popupStartIndex 5, the index runs 5, 6,
            // 7. Reaching 8 resets it to 0, and the check below lifts it back to 5.
            if (questions[currentLocalizeIndex].questions.Length == popUpQuizIndex)
            {
                popUpQuizIndex = 0;
            }
            if(popUpQuizIndex < popupStartIndex )
            {
                popUpQuizIndex = popupStartIndex;
            }

            currentQuestionIndex = popUpQuizIndex;

            int quizPanelIndex = questions[currentLocalizeIndex].questions[currentQuestionIndex].quizPanelindex;

            currentQuizPanel = quizPanels[quizPanelIndex];

            CreateQuestion(popUpQuizIndex,false);

        }

        /// <summary>
        /// Decides what follows a graded answer, reading answerdCorrectly as set by the caller.
        /// Questions flagged showFeedBack hand the decision to ShowFeedBack after a delay, and the
        /// others decide at once.
        /// </summary>
        public void NextQuestion()
        {
            // Answer buttons are re-enabled here, so a retried multiple-choice question can be
            // answered again.
            ButtonInteractble(true);

            if (questions[currentLocalizeIndex].questions[currentQuestionIndex].showFeedBack)
            {
                StartCoroutine(ShowFeedBack());
                return;
            }

            if (answerdCorrectly)
            {
                numberOfTries = 0;
                answerdCorrectly = false;
                PlayNext();
                return;
            }


            // With maxNumberOfTries 3, four wrong answers raise the counter 0 to 1, 1 to 2, 2 to
            // 3, and then the fourth wrong answer finds 3 >= 3 and advances. Every earlier wrong
            // answer rebuilds the same question through BackToQuiz.
            if (numberOfTries >= maxNumberOfTries)
            {
                numberOfTries = 0;
                PlayNext();
                answerdCorrectly = false;
                return;
            }

            numberOfTries ++;
            BackToQuiz();
        }

        /// <summary>
        /// Hides the question panels and shows the feedback area. It then waits for the length of
        /// the question's feedSound plus 1 second, or 3 plus 1 seconds when there is none, before
        /// advancing or retrying. A 2.5 second clip gives a 3.5 second wait. This method never
        /// plays feedSound; it only uses its length.
        /// </summary>
        public IEnumerator ShowFeedBack()
        {
            float feedbackSoundTime = 3f;

            if(questions[currentLocalizeIndex].questions[currentQuestionIndex].feedSound!=null)
            {
                feedbackSoundTime = questions[currentLocalizeIndex].questions[currentQuestionIndex].feedSound.length;
            }

            currentQuizPanel.choseAnswerPanel.gameObject.SetActive(false);
            currentQuizPanel.hintPanel.gameObject.SetActive(false);
            currentQuizPanel.feedBackText.transform.parent.gameObject.SetActive(true);
            // Also hides the confirm button, so no second answer can be submitted during the wait.
            TrunOfAllPanels();
            
            yield return new WaitForSeconds(feedbackSoundTime + 1f);
            
            // The retry test below uses strictly greater than. With maxNumberOfTries 3 the counter
            // climbs to 4 on the fourth wrong answer, and the fifth wrong answer advances.
            if (answerdCorrectly)
            {
                numberOfTries = 0;
                answerdCorrectly = false;
                PlayNext();
            }
           else if (numberOfTries > maxNumberOfTries)
            {
                numberOfTries = 0;
                PlayNext();
                answerdCorrectly = false;
            }
            else
            {
                numberOfTries ++;
                BackToQuiz();
            }
        }
        /// <summary>
        /// feedBackText1 always receives the text through FixArabicText. For language index 0,
        /// feedBackText gets the fixed text with its ArabicFixerTMPRO enabled. For any other index
        /// it gets the raw message with the fixer disabled.
        /// </summary>
        public void SetFeedBackText(string msg)
        {

            if (SettingsManager.instance.OtherLanguageIndex == 0)
            {
                currentQuizPanel.feedBackText1.text = LanguageManager.instance.FixArabicText(msg, false);
               
               currentQuizPanel.feedBackText.GetComponent<ArabicFixerTMPRO>().enabled = true;
               currentQuizPanel.feedBackText.text = LanguageManager.instance.FixArabicText(msg, false);
            }
            else
            {
              
                currentQuizPanel.feedBackText1.text = LanguageManager.instance.FixArabicText(msg, false);
                currentQuizPanel.feedBackText.GetComponent<ArabicFixerTMPRO>().enabled = false;
                currentQuizPanel.feedBackText.text = msg;
            }
            
            
        }

        public QuizType GetCurrentQuizType()
        {
            return currentQuizType;
        }
        /// <summary>
        /// Only the keys Correct and InCorrect play anything, and any other string is ignored.
        /// Stopping the source first cuts off whatever clip it was playing.
        /// </summary>
        public void PlaySound(string soundName)
        {
            switch (soundName)
            {
                case "Correct":
                    audioSource.Stop();
                    audioSource.PlayOneShot(correctAnswerSound);
                    break;

                case "InCorrect":
                    audioSource.Stop();
                    audioSource.PlayOneShot(wrongAnswerSound);
                    break;
            }
        }

        /// <summary>
        /// Retry path. It hides the feedback area, restores the hint panel according to showHint,
        /// and rebuilds the current question without its sound.
        /// </summary>
        void BackToQuiz()
        {

            currentQuizPanel.feedBackText.transform.parent.gameObject.SetActive(false);

            if(questions[currentLocalizeIndex].questions[currentQuestionIndex].showHint)
            {
                currentQuizPanel.hintPanel.SetActive(true);
            }
            else
            {
                currentQuizPanel.hintPanel.SetActive(false);
            }


            if (currentQuestionIndex >= questions[currentLocalizeIndex].questions.Length)
            {
                return;
            }
            CreateQuestion(currentQuestionIndex,false);
        }

        /// <summary>
        /// Advances only the index that matches quizType, so normal and pop-up progress are tracked
        /// separately. No builder is called here.
        /// </summary>
        void PlayNext()
        {

            switch (quizType)
            {
                case "popup":
                    popUpQuizIndex++;
                    break;
                case "normalQuiz":
                    normalQuestionIndex++;
                    break;
            }

            audioSource.Stop();
            currentQuizPanel.feedBackText.transform.parent.gameObject.SetActive(false);

           
            // Turning the panel off and on in one call makes Unity run OnDisable and then OnEnable
            // on the panel's components.
            currentQuizPanel.gameObject.SetActive(false);
            currentQuizPanel.gameObject.SetActive(true);


            // Only runs when a ListInstructionsManager exists in the scene.
            if (ListInstructionsManager.instance!=null)
                ListInstructionsManager.instance.PalyNext();
        }

        /// <summary>
        /// Hides every question-style panel and the confirm button, so each builder can switch on
        /// only its own. Fields the panel leaves unassigned or destroyed test false through Unity's
        /// object bool conversion and are skipped.
        /// </summary>
        void TrunOfAllPanels()
        {
            if (currentQuizPanel.choseAnswerPanel)
                currentQuizPanel.choseAnswerPanel.SetActive(false);


            if (currentQuizPanel.choseFromDropDownPanel)
            {
                currentQuizPanel.choseFromDropDownPanel.SetActive(false);
            }

            if (currentQuizPanel.dragDropPanel)
            {
                currentQuizPanel.dragDropPanel.SetActive(false);
            }

            if (currentQuizPanel.fillEmptyPanel)
            {
                currentQuizPanel.fillEmptyPanel.SetActive(false);
            }
            if (currentQuizPanel.mixedPanel)
            {
                currentQuizPanel.mixedPanel.SetActive(false);
            }
            if (currentQuizPanel.confirmButton)
            {
                currentQuizPanel.confirmButton.SetActive(false);
            }
        }

        /// <summary>
        /// Records the question's type and hands off to the matching builder. A type with no case
        /// here is still recorded but builds nothing. When playSound is true, questionSound plays
        /// one-shot after any running clip is stopped.
        /// </summary>
        protected void CreateQuestion(int questionIndex,bool playSound)
        {
            currentQuizType = questions[currentLocalizeIndex].questions[questionIndex].quizType;

            switch (currentQuizType)
            {
                case QuizType.ChoseAnswer:
                    CreateChoseAnwerQuestion(questionIndex);
                    break;
                case QuizType.DragAndDrop:
                    CreateDraggbleCards(questionIndex);
                    break;
                case QuizType.FillEmptyFeild:
                    CreateInputFieldProcess(questionIndex);
                    break;
                case QuizType.ChoseFromDropDown:
                    CreateChoseFromDropDownProcess(questionIndex);
                    break;
                case QuizType.Mixed:
                    MixedQuestionProcess(questionIndex);
                    break;

            }
            
            if(playSound)
            {
                audioSource.Stop();
                audioSource.PlayOneShot(questions[currentLocalizeIndex].questions[questionIndex].questionSound);
            }

        }

        /// <summary>
        /// Grows the answer button pool on demand. If no button exists at answerIndex, one is
        /// instantiated under answerContainer; otherwise the pooled one is reactivated. Appending
        /// lands at answerIndex only because callers visit indices in order from 0. With 2 pooled
        /// buttons and 4 answers, indices 2 and 3 are created.
        /// </summary>
        protected void CreateAnswer(int questionIndex, int answerIndex)
        {

            GameObject answerButton;

            if (answerButtonsList.Count - 1 < answerIndex)
            {
                answerButton = Instantiate(currentQuizPanel.choseAnswerPrefab, currentQuizPanel.answerContainer.transform);
                answerButtonsList.Add(answerButton);
            }
            else
            {
                answerButton = answerButtonsList[answerIndex];
                answerButton.SetActive(true);
            }

            answerButton.GetComponent<AnswerButton>().SetData(
                answerIndex,
                questions[currentLocalizeIndex].questions[questionIndex].answers[answerIndex].text,
                questions[currentLocalizeIndex].questions[questionIndex].answers[answerIndex].sprite,
                questions[currentLocalizeIndex].lineSpace,
                questions[currentLocalizeIndex].questions[questionIndex].answers[answerIndex].feedbackText
                );
        }

        /// <summary>
        /// Sets the question text twice. The legacy Text goes through FixArabicText. The TMP text
        /// goes through questionArabicFixer for language index 0, and is set raw with the fixer
        /// disabled for any other index.
        /// </summary>
        protected void CreateChoseAnwerQuestion(int questionIndex)
        {
            TrunOfAllPanels();
            currentQuizPanel.choseAnswerPanel.gameObject.SetActive(true);

            currentQuizPanel.questionText.text = LanguageManager.instance.FixArabicText(questions[currentLocalizeIndex].questions[questionIndex].questionText);


            if (SettingsManager.instance.OtherLanguageIndex == 0)
            {
                currentQuizPanel.questionArabicFixer.enabled = true;
                currentQuizPanel.questionArabicFixer.SetAndFixText(questions[currentLocalizeIndex].questions[questionIndex].questionText);

            }
            else
            {
                currentQuizPanel.questionArabicFixer.enabled = false;
                currentQuizPanel.questionTmp.text = questions[currentLocalizeIndex].questions[questionIndex].questionText;
            }
           

            int answersLength = questions[currentLocalizeIndex].questions[questionIndex].answers.Length;

            for (int i = 0; i < answersLength; i++)
            {

                CreateAnswer(questionIndex, i);
            }

            // Hides buttons left over from a question with more answers. With 5 pooled buttons and
            // 3 answers, indices 3 and 4 are hidden.
            for (int i = answersLength; i < answerButtonsList.Count; i++)
            {
                answerButtonsList[i].SetActive(false);
            }


        }


        /// <summary>
        /// Discards the previous question's cards and slots and creates new ones. Destroy only
        /// takes effect at the end of the frame, so clearing the lists keeps the stale objects out
        /// of CheckItemsOrder straight away.
        /// </summary>
        protected void CreateDraggbleCards(int questionIndex)
        {
            TrunOfAllPanels();
            currentQuizPanel.drapDropItemsContainer.SetActive(true);
            currentQuizPanel.confirmButton.SetActive(true);


            currentQuizPanel.dragDropPanel.SetActive(true);

            foreach (GameObject card in draggleCards)
            {
                Destroy(card);
            }
            foreach (GameObject slot in itemsSlots)
            {
                Destroy(slot);
            }
            draggleCards.Clear();
            itemsSlots.Clear();
            int draggbleCardsLength = questions[currentLocalizeIndex].questions[questionIndex].draggableCards.Length;

            for (int i = 0; i < draggbleCardsLength; i++)
            {
                CreateDraggbelCard(questionIndex, i);
            }


        }

        /// <summary>
        /// Creates one card and one slot per entry, appended in the same order, so card i and slot
        /// i share a list index. The card receives draggbelIndex, and the slot's orderIndex
        /// receives itemSlotIndex, which CheckItemsOrder compares with the card's
        /// correctOrderIndex.
        /// </summary>
        protected void CreateDraggbelCard(int questionIndex, int index)
        {
            string text = questions[currentLocalizeIndex].questions[questionIndex].draggableCards[index].text;
            int draggbleIndex =
                questions[currentLocalizeIndex].questions[questionIndex].draggableCards[index].draggbelIndex;
            int itemSlotIndex =
                questions[currentLocalizeIndex].questions[questionIndex].draggableCards[index].itemSlotIndex;
            int lineSpace = questions[currentLocalizeIndex].lineSpace;

            var cards = Instantiate(currentQuizPanel.draggbleCardPrefab, currentQuizPanel.drapDropItemsContainer.transform);


            cards.GetComponent<DraggabelItemData>().SetData(draggbleIndex, text, lineSpace);

            draggleCards.Add(cards);

            var itemSlots = Instantiate(currentQuizPanel.itemSlotsPrefab, currentQuizPanel.itemSlotsContainer.transform);

            itemSlots.GetComponent<ItemSlotData>().orderIndex = itemSlotIndex;

            itemsSlots.Add(itemSlots);

        }

        /// <summary>
        /// Does no panel setup of its own. Each CreateDropDown call turns all panels off, then
        /// turns the dropdown panel and confirm button back on.
        /// </summary>
        protected void CreateChoseFromDropDownProcess(int questionIndex)
        {

            int lenth = questions[currentLocalizeIndex].questions[questionIndex].choseFromDropDowns.Length;

            for (int i = 0; i < lenth; i++)
            {
                CreateDropDown(questionIndex, i);
            }
        }


        /// <summary>
        /// First hides every pooled item from index onward. Across the loop in
        /// CreateChoseFromDropDownProcess, this leaves items past the question's length hidden:
        /// with 5 pooled and 3 items, each call rebuilds its own index, and 3 and 4 end inactive.
        /// </summary>
        protected void CreateDropDown(int questionIndex,int index)
        {
            TrunOfAllPanels();
            currentQuizPanel.choseFromDropDownPanel.SetActive(true);
            currentQuizPanel.confirmButton.SetActive(true);
            GameObject gameObject = null;

            for (int i = index; i < choseFromDropDownList.Count; i++)
            {
                choseFromDropDownList[i].SetActive(false);
            }

            
            switch (questions[currentLocalizeIndex].questions[questionIndex].choseFromDropDowns[index].type)
            {
                case ItemsType.DropDown:
                    string[] items = questions[currentLocalizeIndex].questions[questionIndex].choseFromDropDowns[index].dropDownItems;
                    int correctIndex = questions[currentLocalizeIndex].questions[questionIndex].choseFromDropDowns[index].correctIndex;

                    // An index past the end of the pool appends a new instance. Earlier calls have
                    // filled every lower index, so the new entry lands at this index.
                    if (index > choseFromDropDownList.Count-1)
                    {
                        gameObject = Instantiate(currentQuizPanel.dropDownPrefab, currentQuizPanel.choseFromDropDownPanel.transform);
                        choseFromDropDownList.Add(gameObject);
                    }
                    else
                    {

                        // Pooled entries are told apart by GameObject name. Instantiate names a
                        // clone after its prefab followed by (Clone), so this relies on the prefab
                        // names containing DropDown or Text. An entry of the wrong kind is
                        // destroyed and replaced in the same list slot, and SetSiblingIndex keeps
                        // the grid order equal to the item order.
                        if (choseFromDropDownList[index].name.Contains("DropDown"))
                        {
                            gameObject = choseFromDropDownList[index];
                            gameObject.transform.SetSiblingIndex(index);
                            gameObject.SetActive(true);
                        }
                        else
                        {
                            Destroy(choseFromDropDownList[index]);
                            gameObject = Instantiate(currentQuizPanel.dropDownPrefab, currentQuizPanel.choseFromDropDownPanel.transform);
                            gameObject.transform.SetSiblingIndex(index);
                            choseFromDropDownList[index] = gameObject;
                        }
                    }

                    gameObject.GetComponent <DropDownItem>().SetData(correctIndex, items);

                    break;

                case ItemsType.Text:

                    string text = questions[currentLocalizeIndex].questions[questionIndex].choseFromDropDowns[index].text;

                    if (index > choseFromDropDownList.Count-1)
                    {
                        gameObject = Instantiate(currentQuizPanel.textPrefab, currentQuizPanel.choseFromDropDownPanel.transform);
                        choseFromDropDownList.Add(gameObject);
                    }
                    else
                    {
                        if (choseFromDropDownList[index].name.Contains("Text"))
                        {
                            gameObject = choseFromDropDownList[index];
                            gameObject.transform.SetSiblingIndex(index);
                           
                        }
                    }

                    // gameObject is still null only when an existing entry is not a text item, and
                    // that entry is replaced here.
                    if (gameObject == null)
                    {
                        Destroy(choseFromDropDownList[index]);
                        gameObject = Instantiate(currentQuizPanel.textPrefab, currentQuizPanel.choseFromDropDownPanel.transform);
                        gameObject.transform.SetSiblingIndex(index);
                        choseFromDropDownList[index] = gameObject;
                    }

                    gameObject.SetActive(true);
                    // The text piece receives its position in the row along with its string.
                    gameObject.GetComponent<ItemText>().SetData(index, text);

                    break;

            }

        }



        /// <summary>
        /// Shows the fill-in panel and confirm button once, then builds or reuses one entry per
        /// fillInputFields element in order.
        /// </summary>
        protected void CreateInputFieldProcess(int questionIndex)
        {
            TrunOfAllPanels();
            currentQuizPanel.fillEmptyPanel.SetActive(true);
            currentQuizPanel.confirmButton.SetActive(true);
            int lenth = questions[currentLocalizeIndex].questions[questionIndex].fillInputFields.Length;

            for (int i = 0; i < lenth; i++)
            {
                CreateInputField(questionIndex, i);
            }
        }

        /// <summary>
        /// Uses the same pooling scheme as CreateDropDown, keyed on names containing Input or Text.
        /// Each entry becomes either an input field that holds its expected answer or a plain text
        /// piece.
        /// </summary>
        protected void CreateInputField(int questionIndex, int index)
        {
           

            for (int i = index; i < fillEmptyFields.Count; i++)
            {
                fillEmptyFields[i].SetActive(false);
            }

            GameObject gameObject = null;

            if (questions[currentLocalizeIndex].questions[questionIndex].fillInputFields[index].createInputFiled)
            {
                // Despite its name, this holds the expected answer string, which
                // FillEmptyField.SetData receives.
                string correctIndex = questions[currentLocalizeIndex].questions[questionIndex].fillInputFields[index].correctAnswer;

                if (fillEmptyFields.Count > 0)
                {
                    if (index > fillEmptyFields.Count-1)
                    {
                        gameObject = Instantiate(currentQuizPanel.fillInputFieldPrefab, currentQuizPanel.fillEmptyPanel.transform);
                        fillEmptyFields.Add(gameObject);
                    }
                    else
                    {
                        if (fillEmptyFields[index].name.Contains("Input"))
                        {
                            gameObject = fillEmptyFields[index];
                            gameObject.transform.SetSiblingIndex(index);
                            gameObject.SetActive(true);
                        }
                        else
                        {
                            Destroy(fillEmptyFields[index]);
                            gameObject = Instantiate(currentQuizPanel.fillInputFieldPrefab, currentQuizPanel.fillEmptyPanel.transform);
                            gameObject.transform.SetSiblingIndex(index);
                            fillEmptyFields[index] = gameObject;
                        }

                    }
                }
                else
                {
                    gameObject = Instantiate(currentQuizPanel.fillInputFieldPrefab, currentQuizPanel.fillEmptyPanel.transform);
                    fillEmptyFields.Add(gameObject);
                }

                gameObject.GetComponent<FillEmptyField>().SetData(correctIndex);

            }
            else
            {
                string text = questions[currentLocalizeIndex].questions[questionIndex].fillInputFields[index].questionText;

                if (fillEmptyFields.Count > 0)
                {
                    if (index > fillEmptyFields.Count-1)
                    {
                        gameObject = Instantiate(currentQuizPanel.textPrefab, currentQuizPanel.fillEmptyPanel.transform);
                        fillEmptyFields.Add(gameObject);
                    }
                    else
                    {
                        // A pooled input field in this slot is destroyed and replaced by a text
                        // piece, with its sibling index set so the row keeps its order.
                        if (fillEmptyFields[index].transform.name.Contains("Text"))
                        {
                            gameObject = fillEmptyFields[index];
                            gameObject.transform.SetSiblingIndex(index);
                            gameObject.SetActive(true);
                        }
                        else
                        {
                            Destroy(fillEmptyFields[index]);
                            gameObject = Instantiate(currentQuizPanel.textPrefab, currentQuizPanel.fillEmptyPanel.transform);
                            gameObject.transform.SetSiblingIndex(index);
                            fillEmptyFields[index] = gameObject;
                        }
                    }
                }
                else
                {
                    gameObject = Instantiate(currentQuizPanel.textPrefab, currentQuizPanel.fillEmptyPanel.transform);
                    fillEmptyFields.Add(gameObject);
                }


                

                // The text piece here uses the one-argument SetData, unlike the (index, text) form
                // used in the dropdown and mixed builders.
                gameObject.GetComponent<ItemText>().SetData(text);
            }
        }



        /// <summary>
        /// Shows the mixed panel and confirm button, then builds or reuses one entry per element of
        /// the question's mixed array.
        /// </summary>
        void MixedQuestionProcess(int questionIndex)
        {
            TrunOfAllPanels();
            currentQuizPanel.mixedPanel.SetActive(true);
            currentQuizPanel.confirmButton.SetActive(true);
            int length = questions[currentLocalizeIndex].questions[questionIndex].mixed.Length;

            for (int i = 0; i < length; i++)
            {
                MixedQuestion(questionIndex, i);
            }
        }

        /// <summary>
        /// Uses the same pool-and-replace scheme on the mixed panel, where each entry is an input
        /// field, a dropdown or a text piece according to its Mixed type. The kind of a pooled
        /// entry is recognised by the names Input, DropDown and Text.
        /// </summary>
        void MixedQuestion(int questionIndex, int index)
        {

            GameObject gameObject = null;

            for (int i = index; i < mixed.Count; i++)
            {
                mixed[i].SetActive(false);
            }

            Mixed type = questions[currentLocalizeIndex].questions[questionIndex].mixed[index].type;

            switch (type)
            {
                case Mixed.InpuField:


                    string correctInputFieldIndex = questions[currentLocalizeIndex].questions[questionIndex].mixed[index].fillInputField.correctAnswer;

                    if (index > mixed.Count - 1)
                    {
                        gameObject = Instantiate(currentQuizPanel.fillInputFieldPrefab, currentQuizPanel.mixedPanel.transform);
                        mixed.Add(gameObject);
                    }
                    else
                    {

                        if (mixed[index].name.Contains("Input"))
                        {
                            gameObject = mixed[index];
                            gameObject.transform.SetSiblingIndex(index);
                            gameObject.GetComponent<FillEmptyField>().SetData(correctInputFieldIndex);
                            gameObject.SetActive(true);
                        }


                        // An existing entry of another kind is destroyed and replaced by a fresh
                        // input field at the same list and sibling position.
                        if (gameObject == null)
                        {
                            Destroy(mixed[index]);
                            gameObject = Instantiate(currentQuizPanel.fillInputFieldPrefab, currentQuizPanel.mixedPanel.transform);
                            gameObject.transform.SetSiblingIndex(index);
                            mixed[index] = gameObject;
                        }

                    }


                    gameObject.GetComponent<FillEmptyField>().SetData(correctInputFieldIndex);
                    break;

                case Mixed.DropDown:
                    string[] items = questions[currentLocalizeIndex].questions[questionIndex].mixed[index].choseFromDropDown.dropDownItems;
                    int correctIndex = questions[currentLocalizeIndex].questions[questionIndex].mixed[index].choseFromDropDown.correctIndex;


                    if (index > mixed.Count - 1)
                    {
                        gameObject = Instantiate(currentQuizPanel.dropDownPrefab, currentQuizPanel.mixedPanel.transform);
                        mixed.Add(gameObject);
                    }
                    else
                    {
                        if(mixed[index].name.Contains("DropDown"))
                        {
                            gameObject = mixed[index];
                            gameObject.transform.SetSiblingIndex(index);
                            gameObject.SetActive(true);
                        }

                       
                    }



                    // gameObject is still null only when the existing entry is not a dropdown, and
                    // that entry is swapped for a new one.
                    if (gameObject == null)
                    {
                        Destroy(mixed[index]);
                        gameObject = Instantiate(currentQuizPanel.dropDownPrefab, currentQuizPanel.mixedPanel.transform);
                        gameObject.transform.SetSiblingIndex(index);
                        mixed[index] = gameObject;
                    }

                    gameObject.GetComponent < DropDownItem>().SetData(correctIndex, items);

                    break;

                case Mixed.Text:
                    string text = questions[currentLocalizeIndex].questions[questionIndex].mixed[index].text;


                    if (index > mixed.Count - 1)
                    {
                        gameObject = Instantiate(currentQuizPanel.textPrefab, currentQuizPanel.mixedPanel.transform);
                        mixed.Add(gameObject);
                    }
                    else
                    {

                        if (mixed[index].name.Contains("Text"))
                        {
                            gameObject = mixed[index];
                            gameObject.transform.SetSiblingIndex(index);
                        }

                        if (gameObject == null)
                        {
                            Destroy(mixed[index]);
                            gameObject = Instantiate(currentQuizPanel.textPrefab, currentQuizPanel.mixedPanel.transform);
                            gameObject.transform.SetSiblingIndex(index);
                            mixed[index] = gameObject;
                        }


                    }


                    // Both the reuse path and the replace path need the text piece active, so
                    // activation is done once here.
                    gameObject.SetActive(true);

                    gameObject.GetComponent<ItemText>().SetData(index, text);

                    break;

            }


        }

        /// <summary>
        /// Disables all answer buttons, then scores the picked answer by its mark. A positive mark
        /// adds to answersCount, sets answerdCorrectly and returns true. A zero or negative mark
        /// returns false and changes nothing else.
        /// </summary>
        public bool CheckAnswer(int index)
        {
            ButtonInteractble(false);

            if (questions[currentLocalizeIndex].questions[currentQuestionIndex].answers[index].mark >0)
            {
                answersCount++;
                answerdCorrectly = true;
                return true;
            }

            return false;
               
        }

        /// <summary>
        /// Returns true once the player has picked as many positive-mark answers as the question
        /// holds, for example 2 of 2, and then resets answersCount. If every answer has a mark of 0
        /// or less, it returns true while answersCount is still 0.
        /// </summary>
        public bool GetAnswerdCount()
        {

            int availableAnswers = 0;

            int answerLenth = questions[currentLocalizeIndex].questions[currentQuestionIndex].answers.Length;

            for (int i = 0; i < answerLenth; i++)
            {
                if (questions[currentLocalizeIndex].questions[currentQuestionIndex].answers[i].mark >0)
                {
                    availableAnswers++;
                }
            }

             if(answersCount == availableAnswers)
             {
                 answersCount = 0;
                 answerdCorrectly = true;
                return true;
             }


            return false;
        }


        /// <summary>
        /// Walks the slots in list order. An empty slot stops the walk as a failure. A slot whose
        /// orderIndex differs from its card's correctOrderIndex, or that lacks either component,
        /// also fails. Reaching the last index with a filled slot calls PlayNext and returns true,
        /// and the comparison at the end of the loop body runs for the slots before it.
        /// </summary>
        public bool CheckItemsOrder()
        {

            for (int i = 0; i < draggleCards.Count; i++)
            {
                if (itemsSlots[i].transform.childCount == 0)
                    break;

                ItemSlotData itemSlotData = itemsSlots[i].GetComponent<ItemSlotData>();
                DraggabelItemData draggabelItemData = itemsSlots[i].transform.GetChild(0).GetComponent<DraggabelItemData>();

                if (i== draggleCards.Count-1)
                {
                    PlayNext();
                    return true;
                }

                if (itemSlotData == null || draggabelItemData ==null || itemSlotData.orderIndex != draggabelItemData.correctOrderIndex)
                    break;

                                     

            }


            // On failure, every card is reparented to the card container and each slot's DropZone
            // clears its current card, so the arrangement starts over.
            for (int i = 0; i < draggleCards.Count; i++)
            {
                draggleCards[i].transform.parent = currentQuizPanel.drapDropItemsContainer.transform;
                itemsSlots[i].GetComponent<DropZone>().currentGameobject = null;
            }

            return false;
            
        }

      

        /// <summary>
        /// Counts the dropdowns whose CheckAnswer is true and calls the answer correct only when
        /// that equals SelectedItemsLength. NextQuestion runs before SetFeedBackText here.
        /// StartCoroutine runs ShowFeedBack up to its first yield at once, so the feedback area is
        /// already visible when the text is set.
        /// </summary>
        public void CheckSelectdItems()
        {
            selectedItemsCounter = 0;

            foreach(GameObject gameObject in choseFromDropDownList )
            {
                if(gameObject.GetComponent<DropDownItem>())
                {

                    if (gameObject.GetComponent<DropDownItem>().CheckAnswer())
                    {
                        selectedItemsCounter++;
                    }
                }
            }

            string msg;

            if (selectedItemsCounter == SelectedItemsLength())
            {
                msg = questions[currentLocalizeIndex].questions[currentQuestionIndex].correctFeedBackMsg;
                selectedItemsCounter = 0;
                answerdCorrectly = true;
            }
            else
            {

                msg = questions[currentLocalizeIndex].questions[currentQuestionIndex].wrongFeedBackMsg;
                answerdCorrectly = false;
            }

            NextQuestion();
            SetFeedBackText(msg);

        }

        



        /// <summary>
        /// Correct only when every active input field passes its CheckAnswer. The count of active
        /// fields is compared with the active-and-correct count from CorrectAnswerInInputFields.
        /// With no active input field both counts are 0, which counts as correct. The feedback text
        /// is set before NextQuestion runs.
        /// </summary>
        public void CheckInputFields()
        {
            int inputFieldsCounter = 0;
            foreach(GameObject intputFiled in fillEmptyFields)
            {
                if (intputFiled.activeSelf && intputFiled.GetComponent<FillEmptyField>())
                {
                    inputFieldsCounter++;
                }
            }

            string msg;


            if (inputFieldsCounter == CorrectAnswerInInputFields())
            {
                answerdCorrectly = true;
                msg = questions[currentLocalizeIndex].questions[currentQuestionIndex].correctFeedBackMsg;
                SetFeedBackText(msg);
            }
            else
            {
                answerdCorrectly = false;
                msg = questions[currentLocalizeIndex].questions[currentQuestionIndex].wrongFeedBackMsg;
                SetFeedBackText(msg);
            }

            NextQuestion();
        }

    

        /// <summary>
        /// Counts every entry in the dropdown pool that carries a DropDownItem, whether active or
        /// hidden.
        /// </summary>
        int SelectedItemsLength()
        {
            int Lenth = 0;
            foreach (GameObject gameObject in choseFromDropDownList)
            {
                if (gameObject.GetComponent<DropDownItem>())
                {
                    Lenth++;
                }
            }

            return Lenth;
        }

        /// <summary>
        /// Only active fields are counted, so fields hidden after an earlier, longer question are
        /// ignored.
        /// </summary>
        int CorrectAnswerInInputFields()
        {

            int lenth = 0;

            foreach (GameObject element in fillEmptyFields)
            {
                if (element.activeSelf && element.GetComponent<FillEmptyField>() && element.GetComponent<FillEmptyField>().CheckAnswer())
                {
                    lenth++;
                }
            }

            return lenth;
        }

        /// <summary>
        /// Scores the mixed pool by name. Entries whose names contain Input or DropDown are
        /// checked, and text pieces are skipped. The correct message is the default and is replaced
        /// by the wrong one when any checked entry fails.
        /// </summary>
        public void CheckMixedQuestions()
        {
            int correctMixedQuestionCounter = 0;

            string msg = questions[currentLocalizeIndex].questions[currentQuestionIndex].correctFeedBackMsg;

            foreach (GameObject gameObject in mixed)
            {
                if (gameObject.name.Contains("Input"))
                {
                    if (gameObject.GetComponent<FillEmptyField>().CheckAnswer())
                        correctMixedQuestionCounter++;
                }

                if (gameObject.name.Contains("DropDown"))
                {
                    if (gameObject.GetComponent<DropDownItem>().CheckAnswer())
                        correctMixedQuestionCounter++;
                }
            }


            if (MixedQuestionCounter() == correctMixedQuestionCounter)
            {
                answerdCorrectly = true;
            }
            else
            {
                answerdCorrectly = false;
                msg =questions[currentLocalizeIndex].questions[currentQuestionIndex].wrongFeedBackMsg;
            }

            SetFeedBackText(msg);
            NextQuestion();
        }

        /// <summary>
        /// Denominator for CheckMixedQuestions, using the same name tests. Like that method, it
        /// does not look at activeSelf.
        /// </summary>
        int MixedQuestionCounter()
        {
            int lenth = 0;

            for (int i = 0; i < mixed.Count; i++)
            {
                if (mixed[i].name.Contains("Input") || mixed[i].name.Contains("DropDown"))
                    lenth++;
            }

            return lenth;
        }


        /// <summary>
        /// Re-enables the answer buttons and hides the feedBackText object itself, whereas PlayNext
        /// and BackToQuiz hide its parent.
        /// </summary>
        public void ActiveAnswers()
        {

            ButtonInteractble(true);
            currentQuizPanel.feedBackText.gameObject.SetActive(false);
        }
    }
}
