/*
 * Stores the expected option index and whether it has been chosen.
 */
using UnityEngine;

namespace Discover_the_colors
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;

    }
}
