/*
 * Stores a dropdown's expected option index and whether it has been answered.
 */
using UnityEngine;

namespace PureWater
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
