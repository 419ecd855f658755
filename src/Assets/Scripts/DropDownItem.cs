/*
 * Holds the correct option index of a dropdown and a completed flag set after a right pick; Index
 * reads and writes the same field.
 */
using UnityEngine;

namespace MakeMyOwnKey445
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
