/*
 * Checks a TMP dropdown against the correct option index stored in a DropDownItem each time the
 * dropdown's value changes. A correct pick shows the correct image, hides the wrong one and locks
 * the dropdown. It also marks the item completed for TablePanel and raises onDone.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace VariationMetals
{
    public class DropDownField : MonoBehaviour
    {
        //variable 
        public TMP_Dropdown dropdown;
        public DropDownItem correctAnswers;
        public Image correctImage, wrongImage;
        public UnityEvent onDone;
        private void Start()
        {
            dropdown.onValueChanged.AddListener((a) =>
            {
                CheckAnswer();
            });
        }

        //action 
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
                // A wrong pick only shows the wrong image and leaves the dropdown open for another
                // try.
                wrongImage.gameObject.SetActive(true);
            }
           
        } 
    }
}
