/*
 * Holds the correct choice index and the completion flag for one dropdown.
 */
using UnityEngine;

namespace DetectingOfProtein
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
