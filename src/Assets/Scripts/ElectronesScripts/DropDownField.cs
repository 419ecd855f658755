/*
 * Grades the TMP dropdown on this object whenever its value changes, by comparing the value with
 * the index of the DropDownItem on the same object. A correct answer shows correctImage, hides
 * wrongImage, locks the dropdown and marks the item completed for DropDownCompleted. A wrong
 * answer only shows wrongImage.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace Electrones
{
    public class DropDownField : MonoBehaviour, IPointerExitHandler
    {
        TMP_Dropdown dropdown;
        public UnityEngine.UI.Image correctImage;
        public UnityEngine.UI.Image wrongImage;
        // Start is called before the first frame update
        void Start()
        {
            dropdown = GetComponent<TMP_Dropdown>();
            dropdown.onValueChanged.AddListener((int a) =>
            {
                CheckAnswer();
            });
        }

        void CheckAnswer()
        {
            // For example, if index is 2, choosing option 2 passes and choosing option 1 shows the
            // wrong image while the dropdown stays usable.
            if (dropdown.value == GetComponent<DropDownItem>().index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                GetComponent<DropDownItem>().completed = true;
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
