/*
 * Holds a target option index and whether it was answered.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Metals_and_nonmetals
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
