/*
 * Grades a TMP dropdown on every value change against correctAnswers.index. A match shows the
 * correct image, locks the dropdown, marks the DropDownItem completed and raises onDone. A miss
 * shows the wrong image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;


namespace Acidic_or_basic_properties_of_oxides_of_some_elements
{
    public class DropDownField : MonoBehaviour
    {

        public TMP_Dropdown dropdown;

        public DropDownItem correctAnswers;
        public Image correctImage, wrongImage;
        public UnityEvent onDone;
        void Start()
        {
            dropdown.onValueChanged.AddListener((a) =>
            {
                CheckAnswer();
            });
        }

        void CheckAnswer()
        {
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
                // A miss leaves correctImage as it was, and the wrong image stays on until a
                // correct choice hides it.
                wrongImage.gameObject.SetActive(true);
            }
        }
    }
}
