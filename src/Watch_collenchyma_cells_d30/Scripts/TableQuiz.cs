/*
 * When the next button is clicked at instruction index 14, marks the instruction complete only if
 * every input field has text. Any empty field, or any other index, leaves the instruction
 * unchanged.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace The_effect_of_light
{
    public class TableQuiz : MonoBehaviour
    {
        public TMP_InputField[] _InputField;
        public Button nextButton;

        private void Start()
        {
            nextButton.onClick.AddListener(CheckIfWrite);
        }

        public void CheckIfWrite()
        {
            if (ListInstructionsManager.instance.currentIndex == 14)
            {
                foreach (var item in _InputField)
                {
                    if (item.text == string.Empty)
                        return;
                }
                ListInstructionsManager.instance.SetComplete();
            }
        }
    }
}
