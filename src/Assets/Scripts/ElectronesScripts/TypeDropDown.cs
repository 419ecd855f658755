/*
 * Shows one of three class objects according to the dropdown value: 0 shows znClass, 1 shows
 * cuClass and 2 shows mgClass. Choosing 1 or 2 while the matching DropDownCompleted is not done
 * locks the dropdown on this object, and this class never unlocks it.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
namespace Electrones
{
    public class TypeDropDown : MonoBehaviour
    {
        public GameObject znClass;
        public GameObject cuClass;
        public GameObject mgClass;
        public DropDownCompleted dropDownCompletedMg;
        public DropDownCompleted dropDownCompletedCu;

        public void HandleInputData(int val)
        {
            switch (val)
            {
                case 0:
                    znClass.SetActive(true);
                    cuClass.SetActive(false);
                    mgClass.SetActive(false);
                    break;
                case 1:
                    znClass.SetActive(false);
                    cuClass.SetActive(true);
                    mgClass.SetActive(false);
                    if (!dropDownCompletedCu.isDone)
                    {
                        GetComponent<TMP_Dropdown>().interactable = false;
                    }

                    break;
                case 2:
                    znClass.SetActive(false);
                    cuClass.SetActive(false);
                    mgClass.SetActive(true);
                    if (!dropDownCompletedMg.isDone)
                    {
                        GetComponent<TMP_Dropdown>().interactable = false;
                    }
                    break;
                // Values outside 0 to 2 leave all three objects as they are.
                default:
                    break;
            }
        }


    }
}
