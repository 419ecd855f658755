/*
 * Stores a dropdown's expected option index and whether it has been answered correctly.
 */
using UnityEngine;

namespace Thermal_conductivity
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
