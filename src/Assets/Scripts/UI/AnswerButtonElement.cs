/*
 * Holds inspector-assigned references for one answer button: its answered flag, image, button,
 * TextMeshPro label and two related components.
 */
using TMPro;
using UnityEngine;

namespace Template
{
    public class AnswerButtonElement : MonoBehaviour
    {
        public bool isAnswered;
        public UnityEngine.UI.Image image;
        public UnityEngine.UI.Button button;
        public TextMeshProUGUI answerText;
        public AutoLocalization.ArabicFixerTMPRO arabicFixerTMPRO;
        public AnswerQuestion answerQuestion;
    }
}
