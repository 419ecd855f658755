/*
 * Compares a TextMeshPro drop-down's selected option with the index on its DropDownItem and shows
 * a right or wrong image.
 */
using UnityEngine;
using Template;
using TMPro;
using UnityEngine.UI;
namespace Iron_Rusting
{
    public class DropDownField : MonoBehaviour
    {
        TMP_Dropdown dropdown;
        public Image correctImage, wrongImage;
        void Start()
        {
            dropdown = GetComponent<TMP_Dropdown>();
            dropdown.onValueChanged.AddListener(delegate { CheckAnswer(); });
        }
        void CheckAnswer()
        {
            // A match locks the drop-down and sets completed for DropDownCompleted. A miss shows
            // the wrong image but leaves the correct image and completed unchanged.
            if (dropdown.value == GetComponent<DropDownItem>().index)
            {
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                dropdown.interactable = false;
                GetComponent<DropDownItem>().completed = true;
            }
            else
                wrongImage.gameObject.SetActive(true);



        }



    }
}
