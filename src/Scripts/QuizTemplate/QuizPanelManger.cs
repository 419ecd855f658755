/*
 * Drives the quiz screen through a static instance that the answer components and FeedBackPanel
 * call into. It holds the shared state: the answerd flag, colours, result sprites and sounds.
 * AnsweElement choices score themselves and call back into InterActiveAnswers, ResetColor and the
 * Play methods. Drop-downs and input fields are instead checked all at once when their check
 * buttons are clicked. A check that gets every item right marks ListInstructionsManager complete.
 * The audio mute follows SettingsManager.Sfx and is kept in sync through OnChangeSfx.
 */
namespace QuizTemplate
{
    using UnityEngine;
    using UnityEngine.UI;
    using AutoLocalization;
    using Template;

    public class QuizPanelManger : MonoBehaviour
    {
        public enum QuizType
        {
            Button,
            InputField,
            DropDown,
            Mix,
            DropDownMultiple
        }

        /// <summary>
        /// Assigned in OnEnable and never cleared, so the most recently enabled manager is the one
        /// every component reaches.
        /// </summary>
        public static QuizPanelManger instance;


        public AudioClip trueAnswer;

        public AudioClip falseAnswer;

        public AudioSource audioSource;

        public Color trueColor, falseColor;

        public FeedBackPanel feedBackPanel;


        public GameObject quizPanel;

        public AnsweElement[] answeElements;
        public AnswerInputField[] answerInputFields;
        public AnswerDropDown[] answerDropDowns;

        public Button checkAnswerInputFieldButton,
            checkAnswerDropDownButton;

        public QuizType quizType;
        public Sprite trueSprite, falseSprite;
        /// <summary>
        /// Set to true by a correct AnsweElement. Once it is true, further answers are ignored and
        /// FeedBackPanel advances instead of reopening the quiz.
        /// </summary>
        public bool answerd;
        /// <summary>
        /// trysCount counts input-field checks. With maxTrys 2, checks one and two compare values,
        /// and check three reveals every true value.
        /// </summary>
        public int maxTrys;
        public int trysCount;

        private void Awake()
        {
            // Each check button is wired only if it is assigned.
            if (checkAnswerInputFieldButton)
            {
                checkAnswerInputFieldButton.onClick.AddListener(NextButtonClick);
            }

            if (checkAnswerDropDownButton)
            {
                checkAnswerDropDownButton.onClick.AddListener(NextDropDownButtonClick);
            }
        }

        private void OnEnable()
        {
            // Runs on every enable, so re-enabling the panel re-registers the instance and
            // restores the quiz view.
            instance = this;
            RemovePanel();
            SetSoundValue();
        }

        private void Start()
        {
            // Subscribed in Start and removed in OnDestroy, so the mute keeps tracking settings
            // while the object is disabled.
            SettingsManager.OnChangeSfx += SetSoundValue;
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetSoundValue;
        }

        private void SetSoundValue()
        {
            // The source is muted exactly when SettingsManager.instance.Sfx is true.
            audioSource.mute = SettingsManager.instance.Sfx;
        }


        private void RemovePanel()
        {
            quizPanel.SetActive(true);

            // Interactivity and colours are restored only for an unanswered question; the quiz
            // panel is shown either way.
            if (!answerd)
            {
                InterActiveAnswers(true);
                ResetColor();
            }

            feedBackPanel.transform.GetChild(0).gameObject.SetActive(false);
        }

        private void NextButtonClick()
        {
            CheckOnInputValue();
        }

        private void NextDropDownButtonClick()
        {
            // Correct drop-downs are locked and shown with trueSprite. Wrong ones get falseSprite,
            // stay editable and may show feedback. There is no try limit. Example: with 3
            // drop-downs and 2 right, the count is 2, which is not 3, so nothing completes.
            int correctAnswers = 0;
            for (int i = 0; i < answerDropDowns.Length; i++)
            {
                if (answerDropDowns[i].dropDown.value == answerDropDowns[i].trueIndex)
                {
                    answerDropDowns[i].resultImg.gameObject.SetActive(true);
                    answerDropDowns[i].resultImg.sprite = trueSprite;
                    answerDropDowns[i].dropDown.interactable = false;

                    correctAnswers++;
                    UIReferncePanels.instance.ActivePanel(UIReferncePanels.panelTypes.FeedBackPanel);
                }
                else
                {
                    answerDropDowns[i].resultImg.gameObject.SetActive(true);
                    answerDropDowns[i].resultImg.sprite = falseSprite;


                    if (answerDropDowns[i].showFeedBack)
                    {
                        // Each wrong item with feedback calls ShowMessage again, so the last one's
                        // text is the one left showing.
                        feedBackPanel.ShowMessage(
                            answerDropDowns[i].fixText
                                ? LanguageManager.instance.FixArabicText(answerDropDowns[i].feedback)
                                : answerDropDowns[i].feedback, answerDropDowns[i].fixText, null,
                            answerDropDowns[i].feedbackRemoveTime);
                        quizPanel.SetActive(false);
                    }
                }
            }

            // An empty array gives 0 == 0, so completion is set immediately.
            if (correctAnswers == answerDropDowns.Length)
            {
                ListInstructionsManager.instance.SetComplete();
            }
        }

        public void PlayTrueSound()
        {
            audioSource.PlayOneShot(trueAnswer);
        }

        public void PlayFalseSound()
        {
            audioSource.PlayOneShot(falseAnswer);
        }

        public void InterActiveAnswers(bool active)
        {
            // Only non-null controls are toggled, since each element holds just the control for
            // its answer type.
            for (int i = 0; i < answeElements.Length; i++)
            {
                if (answeElements[i].button)
                {
                    answeElements[i].button.interactable = active;
                }

                if (answeElements[i].dropdown)
                {
                    answeElements[i].dropdown.interactable = active;
                }

                if (answeElements[i].inputField)
                {
                    answeElements[i].inputField.interactable = active;
                }
            }
        }

        public void ResetColor()
        {
            for (int i = 0; i < answeElements.Length; i++)
            {
                answeElements[i].ResetColor();
            }
        }


        public void CheckOnInputValue()
        {
            int correctAnswers = 0;
            for (int i = 0; i < answerInputFields.Length; i++)
            {
                float inValue;
                // Parsing uses the current culture. Text that fails to parse becomes NaN, which
                // compares unequal to every trueValue and so counts as wrong.
                if (!float.TryParse(answerInputFields[i].inputField.text, out inValue))
                {
                    inValue = float.NaN;
                }

                if (trysCount < maxTrys)
                {
                    // Exact float equality: "2.50" parses to 2.5 and matches a trueValue of 2.5,
                    // but "2.499" does not.
                    if (inValue != answerInputFields[i].trueValue)
                    {
                        answerInputFields[i].resultImg.gameObject.SetActive(true);
                        answerInputFields[i].resultImg.sprite = falseSprite;

                        if (answerInputFields[i].showFeedBack)
                        {
                            feedBackPanel.ShowMessage(
                                answerInputFields[i].fixText
                                    ? LanguageManager.instance.FixArabicText(answerInputFields[i].feedback)
                                    : answerInputFields[i].feedback, answerInputFields[i].fixText, null,
                                answerInputFields[i].feedbackRemoveTime);
                            quizPanel.SetActive(false);
                        }
                    }
                    else
                    {
                        // Rewriting the text shows the canonical value, so "2.50" becomes "2.5".
                        // The field is then made read-only so the answer can no longer change.
                        answerInputFields[i].inputField.text = answerInputFields[i].trueValue.ToString();
                        answerInputFields[i].resultImg.gameObject.SetActive(true);
                        answerInputFields[i].resultImg.sprite = trueSprite;

                        answerInputFields[i].inputField.readOnly = true;

                        correctAnswers++;


                        UIReferncePanels.instance.ActivePanel(UIReferncePanels.panelTypes.FeedBackPanel);
                    }
                }
                else
                {
                    // Once trysCount reaches maxTrys, every field is filled with its true value
                    // and counted as correct, whatever was typed.
                    answerInputFields[i].inputField.text = answerInputFields[i].trueValue.ToString();
                    answerInputFields[i].resultImg.gameObject.SetActive(true);
                    answerInputFields[i].resultImg.sprite = trueSprite;

                    answerInputFields[i].inputField.readOnly = true;

                    correctAnswers++;

                    UIReferncePanels.instance.ActivePanel(UIReferncePanels.panelTypes.FeedBackPanel);
                }

            }

            // Incremented once per check, not once per field.
            trysCount++;

            // The Completed check keeps SetComplete from running again on later checks.
            if (correctAnswers == answerInputFields.Length && !ListInstructionsManager.instance.Completed)
            {
                ListInstructionsManager.instance.SetComplete();
            }
        }
    }
}
