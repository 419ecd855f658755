/*
 * Holds a dropdown's correct option index and whether it has been answered.
 */
using UnityEngine;

namespace Acidic_or_basic_properties_of_oxides_of_some_elements
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
