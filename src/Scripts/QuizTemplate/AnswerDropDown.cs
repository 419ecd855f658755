/*
 * Data for one TMP_Dropdown question. The manager's drop-down check compares dropDown.value with
 * trueIndex, marks resultImg and may show the feedback.
 */
namespace QuizTemplate
{
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;

    public class AnswerDropDown : MonoBehaviour
    {
        public int trueIndex;
        public bool showFeedBack;
        public bool fixText;
        [TextArea(2, 2)] public string feedback;
        public Image resultImg;
        public float feedbackRemoveTime = 3f;


        public TMP_Dropdown dropDown;

        private void Awake()
        {
            dropDown = GetComponent<TMP_Dropdown>();
        }
    }
}
