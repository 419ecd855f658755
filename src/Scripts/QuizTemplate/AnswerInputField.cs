/*
 * Data for one numeric input answer. QuizPanelManger.CheckOnInputValue parses inputField as a
 * float and compares it exactly with trueValue to mark resultImg.
 */
namespace QuizTemplate
{
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;

    public class AnswerInputField : MonoBehaviour
    {
        public float trueValue;
        public bool showFeedBack;
        public bool fixText;
        [TextArea(2, 2)] public string feedback;
        public Image resultImg;

        public float feedbackRemoveTime = 3f;

        public TMP_InputField inputField;

        private void Awake()
        {
            inputField = GetComponent<TMP_InputField>();
        }
    }
}
