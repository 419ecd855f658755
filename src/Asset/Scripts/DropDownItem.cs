/*
 * Holds the expected option index for one dropdown and whether DropDownField has seen it answered
 * correctly.
 */
using UnityEngine;

namespace Vascular_Plants_Classification
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed = false;

        public int index;
    }
}
