/*
 * Stores the correct dropdown option index and whether DropDownField has seen that option chosen.
 */
using UnityEngine;

namespace VariationMetals
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
