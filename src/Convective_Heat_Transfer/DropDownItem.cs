/*
 * Holds an item's expected dropdown index and whether it was answered.
 */
using UnityEngine;
using UnityEngine.UI;
namespace convective_heat_transfer
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
