/*
 * Exposes a quiz panel's UI pieces, prefabs and placeholder panels as public fields, and builds
 * the quiz whenever the component is enabled. quizType chooses QuizManager.CreateQuiz for
 * "normalQuiz" or CreatePopUpQuiz for "popup". On disable it calls QuizManager.ActiveAnswers.
 */
using AutoLocalization;

using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace Quiz
{
    public class QuizPanel : MonoBehaviour
    {
        public GameObject quizPanelGameObject;
        [Header("Either normalQuiz or popup ")]
        public string quizType;
        #region UI
        [Header("UI")]
        public Text questionText;
        public ArabicFixerTMPRO questionArabicFixer;
        public TextMeshProUGUI questionTmp;
        public Text feedBackText1;
        public TextMeshProUGUI feedBackText;
        public ArabicFixerTMPRO feedBackArabicFixer;
        public Text hintText;
        public Text draggDropText;
        public Image imageHolder;
        public Image hintImage;
        #endregion
        #region Prefabs
        [Space]
        public GameObject confirmButton;
        [Space]
        [Header("Gameobjects Prefab")]
        public GameObject choseAnswerPrefab;
        public GameObject dropDownPrefab;
        public GameObject draggbleCardPrefab;
        public GameObject itemSlotsPrefab;
        public GameObject textPrefab;
        public GameObject fillInputFieldPrefab;
        [Space]
        public GameObject mainUiCanvus;
        #endregion
        #region container          
        [Space]
        [Header("Place Holder Panels")]
        public GameObject choseAnswerPanel;
        public GameObject answerContainer;
        public GameObject choseFromDropDownPanel;
        public GameObject dragDropPanel;
        public GameObject drapDropItemsContainer;
        public GameObject itemSlotsContainer;
        public GameObject fillEmptyPanel;
        public GameObject mixedPanel;
        public GameObject hintPanel;
        public GameObject doneText;
        #endregion

        /// <summary>
        /// Runs on every enable, not once, so each time the panel is shown the matching quiz is
        /// built again.
        /// </summary>
        private void OnEnable()
        {
            switch (quizType)
            {
                case "normalQuiz":
                    QuizManager.instance.CreateQuiz();
                    break;
                case "popup":
                    QuizManager.instance.CreatePopUpQuiz();
                    break;
            }
        }

        /// <summary>
        /// Runs whenever the active panel is hidden or destroyed, so QuizManager.instance must
        /// still exist at that point.
        /// </summary>
        private void OnDisable()
        {
            QuizManager.instance.ActiveAnswers();
        }
    }
}
