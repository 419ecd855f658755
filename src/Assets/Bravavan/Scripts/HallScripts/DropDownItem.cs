/*
 * Per-dropdown state: the option index counted as correct, and whether it has been chosen.
 */
using UnityEngine;
namespace ComparingMetalPoints
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
