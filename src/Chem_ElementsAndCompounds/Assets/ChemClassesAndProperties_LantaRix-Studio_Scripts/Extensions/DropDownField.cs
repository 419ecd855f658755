/*
 * Checks one dropdown against the option index stored in its DropDownItem on every value change. A
 * correct pick shows the tick, hides the cross, locks the dropdown and sets completed, which
 * DropDownCompleted counts. A wrong pick shows the cross and leaves the dropdown open for another
 * try.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace Element_properties
{
    public class DropDownField : MonoBehaviour
    {
        public TMP_Dropdown dropdown;
        public DropDownItem correctAnswers;
        public Image correctImage;
        public Image wrongImage;

        private void Start()
        {
            dropdown.onValueChanged.AddListener((int a) =>
            {
                CheckAnswer();
            });
        }

        private void CheckAnswer()
        {
            if (dropdown.value == correctAnswers.index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                correctAnswers.completed = true;
                return;
            }
            wrongImage.gameObject.SetActive(true);
        }

    }
}
