/*
 * Holds the expected dropdown index and whether it has been answered correctly.
 */
using UnityEngine;

namespace DoubleReplacementReactions8
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
