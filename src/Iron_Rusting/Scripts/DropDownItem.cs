/*
 * Holds a drop-down's expected option index and its completed flag.
 */
using UnityEngine;

namespace Iron_Rusting
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
