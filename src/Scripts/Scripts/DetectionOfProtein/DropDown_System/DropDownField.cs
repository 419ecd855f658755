/*
 * Checks each dropdown choice against the expected option index stored in the DropDownItem on the
 * same object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace DetectionOfStarch
{
    public class DropDownField : MonoBehaviour
    {
        private TMP_Dropdown dropdown;
        public Image correctImage;
        public Image wrongImage;
        // Start is called before the first frame update
        void Awake()
        {
            dropdown = GetComponent<TMP_Dropdown>();
            // Subscribed in Awake, so every change after scene load is checked. The new value
            // argument is ignored and the dropdown is read instead.
            dropdown.onValueChanged.AddListener((int a) =>
            {
                CheckAnswer();
            });
        }

        void CheckAnswer()
        {


            if (dropdown.value == GetComponent<DropDownItem>().index)
            {
               
                correctImage.gameObject.SetActive(true);
                wrongImage.gameObject.SetActive(false);
                // A correct answer locks the dropdown, so it cannot be changed afterwards.
                dropdown.interactable = false;
                GetComponent<DropDownItem>().completed = true;

            }
            else
            {
                // The wrong marker stays visible until a correct choice hides it.
                wrongImage.gameObject.SetActive(true);
            }
        }



    }
}
