/*
 * Grades a TMP_Dropdown each time its value changes by comparing the value with the index on the
 * same object's DropDownItem. A right answer shows the correct image, locks the dropdown and sets
 * the completed flag that DropDownCompleted counts.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace convective_heat_transfer
{
    public class DropDownField : MonoBehaviour, IPointerExitHandler
    {
        private TMP_Dropdown dropdown;
        public Image correctImage;
        public Image wrongImage;
        private void Start()
        {

            dropdown = GetComponent<TMP_Dropdown>();
            dropdown.onValueChanged.AddListener((int val) => { CheckAnswer(); });

        }
        private void CheckAnswer()
        {
            if (dropdown.value == GetComponent<DropDownItem>().index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                GetComponent<DropDownItem>().completed = true;

            }
            else
            {
                // A wrong pick leaves the dropdown usable for retries, and the wrong image stays
                // shown until a correct pick hides it.
                wrongImage.gameObject.SetActive(true);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            dropdown.Hide();
        }
    }
}
