/*
 * Checks each dropdown change against the DropDownItem's index. A match shows the correct image,
 * hides the wrong one, locks the dropdown and marks the item completed. A mismatch only shows the
 * wrong image.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Metals_and_nonmetals
{
    public class DropDownField : MonoBehaviour
    {
        public TMP_Dropdown dropdown;
        public DropDownItem correctAnswers;
        public Image correctImage;
        public Image wrongImage;

        void Start()
        {
            dropdown.onValueChanged.AddListener(index=>
                    {
                        CheckAnswer();
                        
                    });
        }

        void CheckAnswer()
        {

            if(dropdown.value == correctAnswers.index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                correctAnswers.completed = true;
                
                
            }
            else
            {
                wrongImage.gameObject.SetActive(true);
            }

        }
    }
}
