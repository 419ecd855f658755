/*
 * Turns a TMP dropdown into a single-answer quiz field. Each change compares the chosen option
 * with a DropDownItem's index. A match marks it correct, locks the dropdown, flags the item and
 * fires onDone. A miss shows the wrong mark.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace Pitch
{
    public class DropDownField : MonoBehaviour
    {
        public TMP_Dropdown dropdown;
        /// <summary>
        /// Provides the expected option index and receives the completed flag.
        /// </summary>
        public DropDownItem correctAnswers;
        public Image correctImage;
        public Image wrongImage;
        public UnityEvent onDone;
        // Start is called before the first frame update
        void Start()
        {
            dropdown.onValueChanged.AddListener((int a) =>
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
                // The correct image is not touched on a wrong choice.
                wrongImage.gameObject.SetActive(true);
            }
        }
    }
}
