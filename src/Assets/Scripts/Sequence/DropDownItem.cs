/*
 * Stores the right option index for a dropdown and whether it has been answered correctly.
 */
using UnityEngine;

namespace Identifying_Rock_Forming_minerals
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
