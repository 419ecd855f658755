/*
 * Closes the dropdown on this object whenever any of the three mouse buttons is pressed, checked
 * once per frame.
 */
using UnityEngine;
using TMPro;
using Template;
using UnityEngine.UI;
namespace Template
{
    public class DropDownListExit : MonoBehaviour
    {
        TMP_Dropdown dropdown;
        private void Awake()
        {
            dropdown = GetComponent<TMP_Dropdown>();
        }
        private void Update()
        {
            if (
 Input.GetMouseButtonDown(0) ||
 Input.GetMouseButtonDown(1) ||
 Input.GetMouseButtonDown(2))
            {
                dropdown.Hide();
            }
        }
    }
}
