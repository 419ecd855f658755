/*
 * Stores the expected option index for a dropdown and whether it has been answered correctly.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Water_Solvent_20_Plis
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
