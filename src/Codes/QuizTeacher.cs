/*
 * Runs a pre-test or post-test question panel. The pre or post button loads that question set,
 * pauses events and shows one question at a time, with either an essay input or up to
 * answerButtons.Length choice buttons. Every answer is written straight into
 * ExpirmentDataManager's pre or post result at the same index as the question. Next, Exit and
 * Previous are shown according to whether the current question has an answer. Exit submits the
 * result through APIManager and retires that set's start button, while Close only hides the panel
 * and resumes events.
 */
using AutoLocalization;
using DG.Tweening;
using OEBIF;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Template
{
    public class QuizTeacher : MonoBehaviour
    {
        /// <summary>
        /// Selects which question set and which stored result every handler reads and writes.
        /// </summary>
        public enum TeacherQuestionTypes
        {
            PRE,
            POST
        }
        public static QuizTeacher instance;


        public TeacherQuestionTypes teacherQuestionTypes;
        public TeacherQuestionReceve preTeacherQuestion;
        public TeacherQuestionReceve postTeacherQuestion;
        public GameObject questionPanel;
        public TextMeshProUGUI questionText;
        public ArabicFixerTMPRO questionFixerText;
        public TMP_InputField answerInputField;
        public GameObject answerButtonPanel;
        /// <summary>
        /// Button k always displays answer k of the current question, and SetButtons() relies on
        /// that position mapping when it restores selections.
        /// </summary>
        public AnswerButtonElement[] answerButtons;
        public Slider[] progressSliders;
        public TextMeshProUGUI[] progressSlidersValue;
        public Button preButton;
        public Button postButton;
        public Button nextButton;
        public Button previousButton;
        public Button closeButton;
        public Button exitButton;
        /// <summary>
        /// Background colour of selected answer buttons; unselected buttons are set to Color.clear.
        /// </summary>
        public Color selectColor = Color.gray;
        /// <summary>
        /// Fixed at true here. When false, Start hides the previous button and SetSwitcherPrevious
        /// leaves it untouched.
        /// </summary>
        private bool previousStatus = true;

        /// <summary>
        /// The set on display, either preTeacherQuestion or postTeacherQuestion. It stays null
        /// until a start button is pressed.
        /// </summary>
        private TeacherQuestionReceve teacherQuestion;
        /// <summary>
        /// Indexes both the displayed questions and the stored answer_unity list. That list
        /// therefore needs at least as many entries as there are questions.
        /// </summary>
        int currentIndexQuestion;
        /// <summary>
        /// Set once the matching result has been submitted, so that CheckEnableQuestionButton never
        /// shows that start button again.
        /// </summary>
        bool isPreDone;
        bool isPostDone;
        /// <summary>
        /// Raised only while ResetElements clears the input field, so the value-changed callback
        /// that follows does not record an empty essay answer.
        /// </summary>
        bool isResetting;



        void Awake()
        {
            instance = this;
        }


        /// <summary>
        /// All listeners are added once here. The nextStep subscription is removed in OnDestroy.
        /// </summary>
        void Start()
        {
            EventsManager.nextStep += CheckEnableQuestionButton;
            preButton.onClick.AddListener(() => {
                questionPanel.SetActive(true);
                teacherQuestion = preTeacherQuestion;
                teacherQuestionTypes = TeacherQuestionTypes.PRE;
                SetData();
            });
            postButton.onClick.AddListener(() => {
                questionPanel.SetActive(true);
                teacherQuestion = postTeacherQuestion;
                teacherQuestionTypes = TeacherQuestionTypes.POST;
                SetData();
            });
            nextButton.onClick.AddListener(() => {
                // Next only moves forward and stops at the last question. The last question is
                // left through Exit instead, which SetSwitcherNext shows there.
                if(teacherQuestion!=null && teacherQuestion.questions.Length > 0)
                    {
                   
                    if (currentIndexQuestion < teacherQuestion.questions.Length - 1)
                    {
                        currentIndexQuestion++;
                        SetQuestion();
                        SetAnswerIfDone();
                    }
                    
                }
            });

            if (previousStatus)
            {
                previousButton.onClick.AddListener(() => {
                    if (teacherQuestion != null && teacherQuestion.questions.Length > 0)
                    {
                        if (currentIndexQuestion > 0)
                        {
                            currentIndexQuestion--;
                            SetQuestion();
                            SetAnswerIfDone();
                        }
                    }
                });
            }
            else
            {
                previousButton.gameObject.SetActive(false);
            }


            // Each lambda captures its own loop element, because foreach variables are
            // per-iteration in C# 5 and later, so a click always passes the button that was
            // clicked.
            foreach (AnswerButtonElement answerButton in answerButtons)
            {
                answerButton.button.onClick.AddListener(() => {
                    AnswerButtonElement ans = answerButton;
                    CheckAnswer(ans);
                });
            }
            // If an InputFieldTMPROFixer component is present, its own onValueChanged event drives
            // the handler instead of the TMP field's event.
            if (answerInputField.GetComponent<InputFieldTMPROFixer>())
            {
                answerInputField.GetComponent<InputFieldTMPROFixer>().onValueChanged += CheckAnswerInputField;

            }
            else
            {
                answerInputField.onValueChanged.AddListener(CheckAnswerInputField);

            }

            // Close hides the panel without sending anything, and Exit also submits the answers.
            closeButton.onClick.AddListener(() => {  Close(false); });
            exitButton.onClick.AddListener(() => { Close(true); });



        }


        /// <summary>
        /// Resumes the events that SetData paused. Only when sendData is true are the answers
        /// submitted and the start button retired.
        /// </summary>
        public void Close(bool sendData)
        {
            EventsManager.instance.Resum();
            questionPanel.SetActive(false);
            if (sendData)
            {

                SendDataToBackEnd();
            }

        }

        void OnDestroy()
        {
            EventsManager.nextStep -= CheckEnableQuestionButton;

        }


        /// <summary>
        /// Must run after teacherQuestion and teacherQuestionTypes are set, as the start buttons
        /// do. It restarts at question 0 and sizes the sliders before drawing. It needs at least
        /// one question, because SetQuestion indexes question 0 directly.
        /// </summary>
        public void SetData()
        {
            EventsManager.instance.Pause();
            currentIndexQuestion = 0;
            SetSlider();
            SetQuestion();
            SetAnswerIfDone();
        }

        /// <summary>
        /// Clears every answer widget first, then redraws progress and navigation, and then fills
        /// in the text and only the widgets the question type needs. A type other than the three
        /// literal strings leaves both answer widgets hidden.
        /// </summary>
        public void SetQuestion()
        {
            ResetElements();
            SetProgressSlider();
            SetSwitcher();
            // Text containing any Arabic character goes through the fixer and gets line spacing
            // -50. Other text is used as it is, with spacing 0.
            if (IsArabicText(teacherQuestion.questions[currentIndexQuestion].question))
            {
                questionText.text = questionFixerText.GetFixText(teacherQuestion.questions[currentIndexQuestion].question);
                questionText.lineSpacing = -50;
            }
            else
            {
                questionText.text = teacherQuestion.questions[currentIndexQuestion].question;
                questionText.lineSpacing = 0;
            }


            switch (teacherQuestion.questions[currentIndexQuestion].type)
          {
                case "Essay":
                    answerInputField.gameObject.SetActive(true);
                   
                    break;

                case "Choose One Of Many":
                case "Choose Multiple Of Many":
                    answerButtonPanel.gameObject.SetActive(true);

                    // Shows min(answers, buttons) buttons. For example, 6 answers with 4 buttons
                    // gives buttons only to the first 4 answers.
                    int answderLength = teacherQuestion.questions[currentIndexQuestion].answers.Length > answerButtons.Length ? answerButtons.Length : teacherQuestion.questions[currentIndexQuestion].answers.Length;
                    for (int i = 0; i < answderLength; i++)
                    {
                        answerButtons[i].gameObject.SetActive(true);
                        if (IsArabicText(teacherQuestion.questions[currentIndexQuestion].answers[i].answer))
                        {
                            answerButtons[i].answerText.text = answerButtons[i].arabicFixerTMPRO.GetFixText(teacherQuestion.questions[currentIndexQuestion].answers[i].answer);
                        }
                        else
                        {
                            answerButtons[i].answerText.text = teacherQuestion.questions[currentIndexQuestion].answers[i].answer;
                        }

                        // The button keeps the answer object itself. CheckAnswer stores these
                        // objects, and SetButtons() later finds them again by comparing with ==.
                        answerButtons[i].answerQuestion = teacherQuestion.questions[currentIndexQuestion].answers[i];
                    }

                    break;
            }

        }

        /// <summary>
        /// Restores the stored answer of the current question: essay text goes back into the input
        /// field, and choice answers re-highlight their buttons. It has to run after SetQuestion,
        /// whose reset would otherwise wipe what it restores.
        /// </summary>
        public void SetAnswerIfDone()
        {

            switch (teacherQuestionTypes)
            {
                case TeacherQuestionTypes.PRE:
                    if (ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Count > 0)
                    {
                        switch (preTeacherQuestion.questions[currentIndexQuestion].type)
                        {
                            case "Essay":
                                print("SetAnser : " + ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[0].answer);
                                answerInputField.text = ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[0].answer;
                                break;

                            case "Choose One Of Many":
                            case "Choose Multiple Of Many":

                                   SetButtons();

                                break;
                        }
                    }
                    break;
                case TeacherQuestionTypes.POST:
                    if (ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Count > 0)
                    {
                        switch (postTeacherQuestion.questions[currentIndexQuestion].type)
                        {
                            case "Essay":
                                answerInputField.text = ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[0].answer;
                              
                                break;

                            case "Choose One Of Many":
                            case "Choose Multiple Of Many":

                                  SetButtons();

                                break;
                        }
                    }
                    break;


            }
        }

        #region CheckAnswer

        /// <summary>
        /// Stores essay text as the single answer at index 0. The first time, it creates that entry
        /// with empty ids and mark. Input on a non-essay question is not stored, but navigation is
        /// refreshed either way, so Next appears as soon as the text is non-empty.
        /// </summary>
        public void CheckAnswerInputField(string text)
        {
            // Ignores the change fired when ResetElements clears the field.
            if (isResetting) return;
            switch (teacherQuestionTypes)
            {
                case TeacherQuestionTypes.PRE:
                    if (teacherQuestion.questions[currentIndexQuestion].type == "Essay")
                    {
                        if (ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Count == 0)
                            ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Add(new AnswerQuestion {answer="",answer_id="" ,question_id = preTeacherQuestion.questions[currentIndexQuestion].question_id , mark=""});
                        ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[0].answer = text;
                    }
                    break;
                case TeacherQuestionTypes.POST:
                    if (teacherQuestion.questions[currentIndexQuestion].type == "Essay")
                    {
                        if (ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Count == 0)
                            ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Add(new AnswerQuestion { answer = "", answer_id = "" , question_id = postTeacherQuestion.questions[currentIndexQuestion].question_id , mark = "" });
                        ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[0].answer = text;
                    }
                    break;
            }
            

            SetSwitcher();
        }

        /// <summary>
        /// Replaces the stored answers of the current choice question with the list SetButtons
        /// builds from the button states. Single-choice keeps one answer, and multiple-choice keeps
        /// every button still toggled on.
        /// </summary>
        public void CheckAnswer(AnswerButtonElement currentAnswerButton = null)
        {
            switch (teacherQuestionTypes)
            {
                case TeacherQuestionTypes.PRE:
                    switch (teacherQuestion.questions[currentIndexQuestion].type)
                    {
                        case "Choose One Of Many":
                            ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers = SetButtons(currentAnswerButton, false);
                            break;

                        case "Choose Multiple Of Many":

                            ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers = SetButtons(currentAnswerButton, true);

                            break;
                    }
                    break;
                case TeacherQuestionTypes.POST:
                    switch (teacherQuestion.questions[currentIndexQuestion].type)
                    {
                        case "Choose One Of Many":
                            ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers = SetButtons(currentAnswerButton, false);
                            break;

                        case "Choose Multiple Of Many":

                            ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers = SetButtons(currentAnswerButton, true);

                            break;
                    }

                    break;
            }

            SetSwitcher();
        }

        #endregion

        #region Send Data
        /// <summary>
        /// Submits the current set's result when an APIManager instance exists, and the callback
        /// does nothing with the success flag. The set is marked done and its start button hidden
        /// whether or not a submission was made.
        /// </summary>
        public void SendDataToBackEnd()
        {
            switch (teacherQuestionTypes)
            {
                case TeacherQuestionTypes.PRE:

                    if (APIManager.instance)
                    {
                        APIManager.instance.SubmitQuizAnswers(ExpirmentDataManager.instance.preTeacherQuestionResult, (bool success) => {
                           
                        });
                    }

                    preButton.gameObject.SetActive(false);
                    isPreDone = true;
                    break;

                case TeacherQuestionTypes.POST:

                    if (APIManager.instance)
                    {
                        APIManager.instance.SubmitQuizAnswers(ExpirmentDataManager.instance.postTeacherQuestionResult, (bool success) => {
                           
                        });
                    }
                    
                    postButton.gameObject.SetActive(false);
                    isPostDone = true;
                    break;
            }

        }

        #endregion

        #region Slider

        /// <summary>
        /// The slider takes the zero-based index while the label shows it one-based. For example,
        /// index 2 of 5 questions gives value 2 on a 0..4 slider and the label "3".
        /// </summary>
        public void SetProgressSlider()
        {
            foreach (Slider slider in progressSliders)
            {
                slider.value = currentIndexQuestion;
            }

            foreach (TextMeshProUGUI textMesh in progressSlidersValue)
            {
                textMesh.text = (currentIndexQuestion + 1).ToString();
            }

      
            
        }

        /// <summary>
        /// A range of 0..length-1 makes the last question fill the slider, and a single question
        /// gives 0..0.
        /// </summary>
        public void SetSlider()
        {
            foreach (Slider sl in progressSliders)
            {
                sl.minValue = 0;
                sl.maxValue = teacherQuestion.questions.Length-1;
            }
        }

        #endregion

        #region Switcher

        /// <summary>
        /// Allows finishing or moving on only when the current question has a stored answer: an
        /// essay needs non-empty text, and a choice question needs at least one selected answer.
        /// The type is read from the stored result entry, not from the question. Any other type
        /// leaves Next and Exit as they were. Previous is updated in every case.
        /// </summary>
        public void SetSwitcher()
        {
            switch (teacherQuestionTypes)
            {
                case TeacherQuestionTypes.PRE:
                    //if answers contained


                    if (ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Count > 0)
                    {
                        switch (ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].type)
                        {
                            case "Essay":
                                if (ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[0].answer != string.Empty)
                                    SetSwitcherNext(true);
                                else
                                    SetSwitcherNext(false);
                                break;

                            case "Choose One Of Many":
                            case "Choose Multiple Of Many":

                                SetSwitcherNext(true);

                                break;
                        }
                    }
                    else
                    {
                        SetSwitcherNext(false);
                    }

                    break;

                case TeacherQuestionTypes.POST:
                    //if answers contained


                    if (ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Count > 0)
                    {
                        switch (ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].type)
                        {
                            case "Essay":
                                if (ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[0].answer != string.Empty)
                                    SetSwitcherNext(true);
                                else
                                    SetSwitcherNext(false);
                                break;

                            case "Choose One Of Many":
                            case "Choose Multiple Of Many":

                                SetSwitcherNext(true);

                                break;
                        }
                    }
                    else
                    {
                        SetSwitcherNext(false);
                    }


                    break;
            }

                SetSwitcherPrevious();
        }

        /// <summary>
        /// Shows Exit instead of Next on the last question and Next elsewhere, and shows neither
        /// when inactive. Exit therefore becomes reachable only once the last question has an
        /// answer.
        /// </summary>
        public void SetSwitcherNext(bool isActive)
        {

            

            if (isActive)
            {
                if (currentIndexQuestion == teacherQuestion.questions.Length - 1)
                {
                    nextButton.gameObject.SetActive(false);
                    exitButton.gameObject.SetActive(true);

                }
                else
                {
                    nextButton.gameObject.SetActive(true);
                    exitButton.gameObject.SetActive(false);
                }
            }
            else
            {
                nextButton.gameObject.SetActive(false);
                exitButton.gameObject.SetActive(false);
            }
            
        }

        /// <summary>
        /// Hidden on the first question, shown on the others, and left alone when previousStatus is
        /// false.
        /// </summary>
        public void SetSwitcherPrevious()
        {
            if (previousStatus)
            {
                if (currentIndexQuestion == 0)
                {
                    previousButton.gameObject.SetActive(false);
                }
                else
                {
                    previousButton.gameObject.SetActive(true);
                }
            }
        }

        #endregion

        #region SetButtons

        /// <summary>
        /// Re-highlights the buttons of stored answers by comparing each stored answer with ==
        /// against the question's answers. The matching position k picks the button, so it depends
        /// on SetQuestion having put answer k on button k.
        /// </summary>
        public void SetButtons()
        {
            
            switch (teacherQuestionTypes)
            {
                case TeacherQuestionTypes.PRE:
                    for (int i = 0; i < ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Count; i++)
                    {
                        for (int k = 0; k < preTeacherQuestion.questions[currentIndexQuestion].answers.Length; k++)
                        {

                            if (ExpirmentDataManager.instance.preTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[i] == preTeacherQuestion.questions[currentIndexQuestion].answers[k])
                            {
                                answerButtons[k].isAnswered = true;
                                answerButtons[k].image.color = selectColor;
                                break;
                            }

                        }
                    }
                    break;
                case TeacherQuestionTypes.POST:
                    for (int i = 0; i < ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers.Count; i++)
                    {
                        for (int k = 0; k < postTeacherQuestion.questions[currentIndexQuestion].answers.Length; k++)
                        {

                            if (ExpirmentDataManager.instance.postTeacherQuestionResult.answer_unity[currentIndexQuestion].answers[i] == postTeacherQuestion.questions[currentIndexQuestion].answers[k])
                            {
                                answerButtons[k].isAnswered = true;
                                answerButtons[k].image.color = selectColor;
                                break;
                            }

                        }
                    }
                    break;
            }
           
        }

        /// <summary>
        /// Applies one click and returns the new answer list. Multi-select toggles the clicked
        /// button and collects every marked button in button order. Single-select marks only the
        /// clicked button and clears all others. For example, with buttons 0 and 2 marked in
        /// multi-select, clicking 2 unmarks it and returns only button 0's answer.
        /// </summary>
        public List<AnswerQuestion> SetButtons(AnswerButtonElement currentAnswerButton, bool multiSelect)
        {
            currentAnswerButton.isAnswered = multiSelect ? !currentAnswerButton.isAnswered : true;

            List<AnswerQuestion> listAnswerQuestion = new List<AnswerQuestion>();

            foreach (AnswerButtonElement ans in answerButtons)
            {
                
                if (multiSelect)
                {
                    if (ans.isAnswered)
                    {
                        ans.image.color = selectColor;

                        

                        listAnswerQuestion.Add(ans.answerQuestion);
                    }
                    else
                    {
                        ans.image.color = Color.clear;
                    }
                }
                else
                {
                    if (ans != currentAnswerButton)
                    {
                        ans.isAnswered = false;

                        ans.image.color = Color.clear;


                    }
                    else
                    {
                        ans.image.color = selectColor;



                        listAnswerQuestion.Add(ans.answerQuestion);
                    }
                }
            }

            return listAnswerQuestion;
        }

        #endregion


        /// <summary>
        /// On each step change, the pre button is offered at instruction indexes 1 and 2, and the
        /// post button at the last two indexes. Each is offered only if it has not been submitted
        /// and has questions. With instructionsLength 10, indexes 8 and 9 offer post. Any other
        /// index hides both buttons, while the two offering branches leave the other button
        /// unchanged.
        /// </summary>
        public void CheckEnableQuestionButton()
        {
            if (ListInstructionsManager.instance.currentIndex == 1 || ListInstructionsManager.instance.currentIndex == 2)
            {
                if (!isPreDone && preTeacherQuestion !=null &&  preTeacherQuestion.questions.Length > 0)
                {
                    preButton.gameObject.SetActive(true);
                }
            }
            else if (ListInstructionsManager.instance.currentIndex == ListInstructionsManager.instance.instructionsLength - 1 || ListInstructionsManager.instance.currentIndex == ListInstructionsManager.instance.instructionsLength - 2)
            {
                if (!isPostDone && postTeacherQuestion != null && postTeacherQuestion.questions.Length > 0)
                {
                    postButton.gameObject.SetActive(true);
                }
            }
            else
            {
                preButton.gameObject.SetActive(false);
                postButton.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Returns every answer widget to hidden, empty, interactable and unselected. isResetting
        /// is raised only around the text clear, so that one change is not recorded as an answer.
        /// </summary>
        public void ResetElements()
        {
            isResetting = true;
            answerInputField.text = string.Empty;
            isResetting = false;
            answerInputField.interactable = true;
            answerInputField.gameObject.SetActive(false);

            answerButtonPanel.gameObject.SetActive(false);
            foreach (AnswerButtonElement answerButton in answerButtons)
            {

                answerButton.gameObject.SetActive(false);
                answerButton.button.interactable = true;
                answerButton.answerText.text = string.Empty;
                answerButton.image.color = Color.clear;
                answerButton.isAnswered = false;
            }
        }

        /// <summary>
        /// True when any character falls in the listed ranges inside the Arabic, Arabic Supplement
        /// and Arabic Presentation Forms blocks. One such character is enough, so mixed text counts
        /// as Arabic. A null string makes Regex.IsMatch throw.
        /// </summary>
        bool IsArabicText(string text)
        {
            string pattern = "[\u0600-\u06FF]|[\u0750-\u077F]|[\uFB50-\uFC3F]|[\uFE70-\uFEFC]";
            return new Regex(pattern).IsMatch(text);

        }
    }
}
