/*
 * Checks a dropdown against the correct index stored on the DropDownItem of the same object
 * whenever its value changes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace OldRicketyTruck
{
    public class DropDownField : MonoBehaviour, IPointerExitHandler
    {
        TMP_Dropdown dropdown;
        public Image correctImage;
        public Image wrongImage;
        void Start()
        {
            dropdown = GetComponent<TMP_Dropdown>();

            dropdown.onValueChanged.AddListener((int val) =>
            {
                CheckAnswer();
            });
        }

        void CheckAnswer()
        {
            // A right answer locks the dropdown and marks the item completed for
            // DropDownCompleted; a wrong one shows the wrong image and leaves the dropdown open
            // for another try.
            if (dropdown.value == dropdown.GetComponent<DropDownItem>().index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                dropdown.GetComponent<DropDownItem>().completed = true;
            }
            else
            {
                wrongImage.gameObject.SetActive(true);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
        }
    }
}
