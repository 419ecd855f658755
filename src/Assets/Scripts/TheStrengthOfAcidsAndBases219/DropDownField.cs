/*
 * Checks a TMP dropdown's choice against a DropDownItem's index on each change: a match shows the
 * correct image, locks the dropdown, marks the item completed and fires onDone, while a mismatch
 * shows the wrong image.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using Template;

namespace TheStrengthOfAcidsAndBases219
{
    public class DropDownField : MonoBehaviour
    {
        public TMP_Dropdown dropdown;
        public DropDownItem correctAnswers;
        public Image correctImage, wrongImage;
        public UnityEvent onDone;
        void Start()
        {

            dropdown.onValueChanged.AddListener((int index) =>
            {
                CheckAnswer();
            });
        }

        void CheckAnswer()
        {
            // dropdown.value is the zero-based option position, compared directly with the stored
            // index.
            if (dropdown.value == correctAnswers.index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                correctAnswers.completed = true;
                onDone.Invoke();
                return;
            }
            // A wrong pick only shows the wrong image; the correct branch hides it again.
            wrongImage.gameObject.SetActive(true);
        }
    }
}
