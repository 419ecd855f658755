/*
 * Keeps two sets of board text objects, ar and en, with a TMP font for each, and shows or hides
 * them by a language number: 0 selects the ar set and 1 the en set. A static Instance set in Awake
 * lets other scripts reach it. Some methods act only on the current language's set, while
 * SkipStart and RemoveBoardText change both sets at once.
 */
using TMPro;
using UnityEngine;
namespace Template
{
    [System.Serializable]
    public class BoardTexts
    {
        public GameObject titleText;
        public GameObject introText;
        public GameObject startText;
        public GameObject startStepsText;
        public GameObject instructionsText;
        public GameObject resultText;
        public GameObject endText;
    }

    public class SceneLangugeManager : MonoBehaviour
    {
        [SerializeField][Header("Board Text")]
        private BoardTexts arBoardTexts;
        [SerializeField]
        private BoardTexts enBoardTexts;
        public TMP_FontAsset arFontAsset;
        public TMP_FontAsset enFontAsset;
        /// <summary>
        /// Set in Awake, so the instance that wakes last is the one returned.
        /// </summary>
        static SceneLangugeManager instance;
        /// <summary>
        /// 0 selects the ar set and font, 1 the en set and font.
        /// </summary>
        int currentLanguage;
        public int CurrentLanguage
        {
            get { return currentLanguage; }
        }
        public static SceneLangugeManager Instance
        {
            get { return instance; }
        }
        public BoardTexts ArBoardTexts { get => arBoardTexts; set => arBoardTexts = value; }
        public BoardTexts EnBoardTexts { get => enBoardTexts; set => enBoardTexts = value; }

        private void Awake()
        {
            instance = this;
        }
        /// <summary>
        /// Hides the intro and start texts in both sets and shows the step-start text in both,
        /// whatever currentLanguage is.
        /// </summary>
        public void SkipStart()
        {
            ArBoardTexts.introText.SetActive(false);
            EnBoardTexts.introText.SetActive(false);
            ArBoardTexts.startText.SetActive(false);
            EnBoardTexts.startText.SetActive(false);
            ArBoardTexts.startStepsText.SetActive(true);
            EnBoardTexts.startStepsText.SetActive(true);

        }
        /// <summary>
        /// Hides every board text in both sets except titleText, which ActiveTittle and
        /// RemoveTittle handle.
        /// </summary>
        public void RemoveBoardText()
        {
            ArBoardTexts.introText.SetActive(false);
            ArBoardTexts.startText.SetActive(false);
            ArBoardTexts.startStepsText.SetActive(false);
            ArBoardTexts.instructionsText.SetActive(false);
            ArBoardTexts.resultText.SetActive(false);
            ArBoardTexts.endText.SetActive(false);
            EnBoardTexts.introText.SetActive(false);
            EnBoardTexts.startText.SetActive(false);
            EnBoardTexts.startStepsText.SetActive(false);
            EnBoardTexts.instructionsText.SetActive(false);
            EnBoardTexts.resultText.SetActive(false);
            EnBoardTexts.endText.SetActive(false);

        }

        /// <summary>
        /// Any value other than 0 or 1 falls back to the ar font.
        /// </summary>
        public TMP_FontAsset GetFont()
        {
            switch (currentLanguage)
            {
                case 0: return arFontAsset;
                case 1: return enFontAsset;
            }
            return arFontAsset;
        }
        /// <summary>
        /// Shows only the current language's intro; for any other value nothing is shown, and this
        /// method hides nothing.
        /// </summary>
        public void AtiveBoardLanguage()
        {
            switch (currentLanguage)
            {
                case 0:
                    arBoardTexts.introText.SetActive(true);
                    break;
                case 1:
                    EnBoardTexts.introText.SetActive(true);
                    break;
            }
        }
        public void ActiveTittle()
        {
            switch (currentLanguage)
            {
                case 0:
                    ArBoardTexts.titleText.SetActive(true);
                    break;
                case 1:
                    EnBoardTexts.titleText.SetActive(true);
                    break;
            }
        }
        /// <summary>
        /// Hides only the current language's title and leaves the other set's title as it is.
        /// </summary>
        public void RemoveTittle()
        {
            switch (currentLanguage)
            {
                case 0:
                    ArBoardTexts.titleText.SetActive(false);
                    break;
                case 1:
                    EnBoardTexts.titleText.SetActive(false);
                    break;
            }
        }

    }
}
