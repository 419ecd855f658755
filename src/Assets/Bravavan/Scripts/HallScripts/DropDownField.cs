/*
 * Grades one TMP_Dropdown on each value change against the index stored in the DropDownItem on the
 * same object. A correct pick shows correctImage, hides wrongImage, locks the dropdown and sets
 * completed, which DropDownCompleted reads. A wrong pick only shows wrongImage, which stays
 * visible until a correct pick hides it.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace ComparingMetalPoints
{
    public class DropDownField : MonoBehaviour, IPointerExitHandler
    {
        TMP_Dropdown dropdown;

        public Image correctImage;
        public Image wrongImage;
        void Start()
        {
            dropdown = GetComponent<TMP_Dropdown>();
            dropdown.onValueChanged.AddListener((int a) => CheckAnswer());
        }

        void CheckAnswer()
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
                wrongImage.gameObject.SetActive(true);
            }

        }

        public void OnPointerExit(PointerEventData eventData)
        {
        }
    }
}
