/*
 * Holds one dropdown's expected option index and a completed flag.
 */
using UnityEngine;

namespace Pitch
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
