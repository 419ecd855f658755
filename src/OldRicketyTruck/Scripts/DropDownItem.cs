/*
 * Data read by DropDownField: the correct option index and a completed flag.
 */
using UnityEngine;

namespace OldRicketyTruck
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
