/*
 * Fills text cells by index and resets every cell to "0" and every dropdown to its first option.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shadow_characteristics_convex_lens
{
    [System.Serializable]
    public class Table : MonoBehaviour
    {
        public Text[] Cells;

        public Dropdown[] DropDowns;

        public void SetCell(int index, string value)
        {
            // Out-of-range indexes, a null array and unassigned cells are skipped.
            if (Cells == null || index < 0 || index >= Cells.Length)
                return;

            if (Cells[index])
            {
                Cells[index].text = value;
            }
        }

        public void ResetTable()
        {
            if (Cells.Length != 0)
            {
                for (int i = 0; i < Cells.Length; i++)
                {
                    Cells[i].text = 0.ToString();
                }
            }

            if (DropDowns.Length != 0)
            {
                for (int i = 0; i < DropDowns.Length; i++)
                {
                    // Setting value on a UI Dropdown raises its onValueChanged when the value
                    // actually changes.
                    DropDowns[i].value = 0;
                }
            }
        }
    }
}
