/*
 * Checks a dropdown answer on every value change against the index in the DropDownItem on the same
 * object. A match shows the correct image, hides the wrong one, locks the dropdown and marks the
 * item completed for DropDownCompleted. A miss only shows the wrong image.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace PureWater
{
    public class DropDownField : MonoBehaviour
    {
        TMP_Dropdown dropdown;
        DropDownItem dropDownItem;
        public Image correctImage;
        public Image wrongImage;

        void Start()
        {
            dropdown = GetComponent<TMP_Dropdown>();
            dropDownItem = GetComponent<DropDownItem>();

            dropdown.onValueChanged.AddListener((value) =>
            {
                CheckAnswer();
            });
        }

        void CheckAnswer()
        {
            if (dropdown.value == dropDownItem.index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                dropDownItem.completed = true;
            }
            else
            {
                wrongImage.gameObject.SetActive(true);
            }
        }

    }
}
