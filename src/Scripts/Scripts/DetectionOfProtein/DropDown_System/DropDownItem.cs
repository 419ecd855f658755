/*
 * Stores the expected option index and the completion flag that DropDownField and
 * DropDownCompleted share.
 */
using UnityEngine;

namespace DetectionOfStarch
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
