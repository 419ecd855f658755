/*
 * Checks a TMP dropdown against the expected index in its DropDownItem each time its value
 * changes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Discover_the_colors
{
    public class DropDownField : MonoBehaviour
    {
        public TMP_Dropdown dropdown;
        public DropDownItem correctAnswers;
        public Image correctImage;
        public Image wrongImage;

        void Start()
        {
            dropdown.onValueChanged.AddListener((a) =>
            {
                CheckAnswer();
            });
        }

        void CheckAnswer()
        {
            // A correct pick locks the dropdown and sets completed, which DropDownCompleted
            // counts. A wrong pick shows the wrong image and leaves the correct image as it was.
            if (dropdown.value == correctAnswers.index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.enabled = false;
                correctAnswers.completed = true;
            }
            else
            {
                wrongImage.gameObject.SetActive(true);
            }
        }
    }
}
