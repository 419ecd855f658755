/*
 * Forwards each click on this answer button to the quiz manager singleton, naming the chosen
 * answer by the button's position among its siblings rather than by any stored value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QuizFive
{
    public class AnswerElementButton : MonoBehaviour
    {
        Button button;

        public TMPro.TextMeshProUGUI answerText;

        public AutoLocalization.ArabicFixerTMPRO arabicFixer;

        public Image img;

        public int currentAnswer;

        void Awake()
        {
            button = GetComponent<Button>();
        }

        void Start()
        {
            button.onClick.AddListener(ButtonClick);
        }

        void ButtonClick()
        {
            // The hierarchy order of sibling buttons must match the answer order the manager
            // expects, so the first child sends 0.
            QuizFiveQuestionsMaanger.instance.AnswerQuestion(transform.GetSiblingIndex());
        }
    }
}
