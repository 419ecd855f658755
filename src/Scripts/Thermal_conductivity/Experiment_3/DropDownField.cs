/*
 * Checks one table dropdown against its expected option. Each selection is compared with
 * correctAnswers.index. A match shows the correct mark, locks the dropdown, marks the answer
 * completed and raises onDone; a mismatch shows the wrong mark and leaves the dropdown open.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Thermal_conductivity
{
    public class DropDownField : MonoBehaviour
    {
        public TMP_Dropdown dropdown;
        public DropDownItem correctAnswers;
        public Image correctImage, wrongImage;
        public UnityEvent onDone;
        private void Start()
        {
            dropdown.onValueChanged.AddListener(a => { CheckAnswer(); });
        }
        public void EnableInputs()
        {
            // A completed answer stays locked, so only unanswered dropdowns are re-enabled.
            if (!correctAnswers.completed)
            {
                dropdown.interactable = true;
            }
        }
        void CheckAnswer()
        {
            // Compares option positions, so an expected index of 2 means the third entry.
            if (dropdown.value == correctAnswers.index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                correctAnswers.completed = true;
                onDone.Invoke();
            }
            else
            {
                // The correct mark is not hidden here, although it can be visible only after a
                // correct answer, which locks the dropdown.
                wrongImage.gameObject.SetActive(true);
            }
        }
    }
}
