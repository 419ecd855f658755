/*
 * Defines the serializable data for quiz five: per-language lists of questions with
 * multiple-choice, input, dropdown, mixed and drag-sort answers. It also defines the panel that
 * holds the UI references for showing them. The panel switches the per-language UI, asks
 * QuizFiveQuestionsMaanger to set the question, and pauses the experience while it is enabled.
 * Answers reach the manager from the answer buttons rather than through this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace QuizFive
{
    /// <summary>
    /// One multiple-choice option; isTrue marks it as a correct one.
    /// </summary>
    [System.Serializable]
    public class AnswerElement
    {
        public string anserText;
        public bool isTrue;
    }

    [System.Serializable]
    public class DragSortElement
    {
        public string itemText;
        public Sprite itemSprite;
        public int trueIndex;
    }

    /// <summary>
    /// typeQuestion selects which group of answer fields below applies; the headers name the type
    /// or types that read each group.
    /// </summary>
    [System.Serializable]
    public class QuestionElment
    {
        public TypeQuestion typeQuestion;

        public string questionText;
        public string fixTextText;
        public Sprite sprite;

        [Header("MultipleChoice")]
        public AnswerElement[] answerElement;

        [Header("InputField || MixDI")]
        public float answerInputField;

        [Header("DropDown || MixDI")]
        public int truAnswerDropDown;
        public List<string> optionsDropDown;

        [Header("Drag Drop Sort")]
        public DragSortElement[] dragSortElement;
        public TypeElmentDrag typeElmentDrag;
    }

    /// <summary>
    /// One language's questions, tagged with the language they belong to.
    /// </summary>
    [System.Serializable]
    public class QuestionLanguageElment
    {
        public Languages language;
        public QuestionElment[] questionElment;
    }

    /// <summary>
    /// One set of answer containers per language; RemoveAllContainer indexes this array by the
    /// settings language index.
    /// </summary>
    [System.Serializable]
    public class ContainerAnswers
    {
        public GameObject multipleChoice;
        public GameObject dropDown;
        public GameObject inputField;
        public GameObject mixDI;
        public GameObject dragDrop;
    }

    [System.Serializable]
    public class ElemnetUI 
    {
        public TMPro.TMP_InputField inputField;
        public TMPro.TMP_Dropdown dropdown;

        public TMPro.TMP_InputField inputFieldID;
        public TMPro.TMP_Dropdown dropdownID;
    }

    public class QuizFivePanel : MonoBehaviour
    {
        /// <summary>
        /// Indexed by SettingsManager.LanguageIndex in Start, so there has to be a panel at every
        /// language index in use.
        /// </summary>
        public GameObject[] mainLoclizePanels;

        public TMPro.TextMeshProUGUI questionText;

        public AutoLocalization.ArabicFixerTMPRO textTmproFixer;

        public Image img;
        public Image img1;

        [Space]
        [Header("Ar")]
        public AnswerElementButton[] answerElements;

        [Header("EN")]
        public AnswerElementButton[] answerElements1;

        [Space]
        [Header("Container")]
        public ContainerAnswers[] containerAnswers;

        private void Start()
        {
            // Only the current language's panel is switched on here; the others keep whatever
            // state they have in the scene.
            mainLoclizePanels[Template.SettingsManager.instance.LanguageIndex].SetActive(true);
            QuizFiveQuestionsMaanger.instance.SetQuestion();
        }

        private void OnEnable()
        {
            // Pause and resume are tied to OnEnable and OnDisable, so the experience stays paused
            // exactly while this panel is enabled.
            Template.EventsManager.instance.Pause();
            // The close button is hidden each time the panel opens.
            closeButton.gameObject.SetActive(false);
        }

        private void OnDisable()
        {
            Template.EventsManager.instance.Resum();
        }

        public void RemoveAllContainer()
        {

            // With no containers configured there is nothing to hide; otherwise the array needs an
            // entry at the current language index.
            if (containerAnswers.Length == 0)
            {
                return;
            }

            // Hides all five answer containers of the current language so that none of them stays
            // visible.
            containerAnswers[Template.SettingsManager.instance.LanguageIndex].multipleChoice.SetActive(false);
            containerAnswers[Template.SettingsManager.instance.LanguageIndex].inputField.SetActive(false);
            containerAnswers[Template.SettingsManager.instance.LanguageIndex].dropDown.SetActive(false);
            containerAnswers[Template.SettingsManager.instance.LanguageIndex].dragDrop.SetActive(false);
            containerAnswers[Template.SettingsManager.instance.LanguageIndex].mixDI.SetActive(false);
        }

        public ElemnetUI[] elemnetUI; 

        [Space]
        public GameObject endPanel;
        public GameObject quizElementsPanel;

        public Slider progressSlider;
        public TMPro.TextMeshProUGUI currentQuestionNText;


        public Slider progressSlider1;
        public TMPro.TextMeshProUGUI currentQuestionNText1;



        public Button[] nextButton;

        public GameObject[] dragDropContainer;

        public Image anserStatus;

        public Button closeButton;
    }
}
