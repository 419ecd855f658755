/*
 * Holds one dropdown's expected option index and a completed flag.
 */
using UnityEngine;

namespace Detection_of_acidity_or_basicity_of_baking_powder
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
