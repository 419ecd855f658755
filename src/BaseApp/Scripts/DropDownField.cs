/*
 * Checks each dropdown choice against the index on the sibling DropDownItem. A match shows the
 * correct image, locks the dropdown and marks the item completed. A miss shows the wrong image.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.UI;

namespace DetectingOfProtein
{
    public class DropDownField : MonoBehaviour, IPointerExitHandler
    {
        TMP_Dropdown dropdown;

        public Image correctImage;
        public Image wrongImage;
        private void Start()
        {
            dropdown = GetComponent<TMP_Dropdown>();
            dropdown.onValueChanged.AddListener(a => CheckAnswer());
        }

        void CheckAnswer()
        {
            // The dropdown value is compared with the item index, so both count options the same
            // way.
            if (dropdown.value == GetComponent<DropDownItem>().index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                GetComponent<DropDownItem>().completed = true;
            }
            else 
            {
                // The correct image is not touched here, because a match has already locked the
                // dropdown.
                wrongImage.gameObject.SetActive(true);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {

        }
    }
}
