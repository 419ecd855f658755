using AutoLocalization;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace OEBIF
{
    // One answer button of the teacher's quiz: the answer it stands for, its text, and whether it is chosen.
    public class AnswerButtonElement : MonoBehaviour
    {
        public Button button;
        public Image image;
        public TextMeshProUGUI answerText;
        public ArabicFixerTMPRO arabicFixerTMPRO;
        public AnswerQuestion answerQuestion;
        public bool isAnswered;
    }
}
