/*
 * Holds the expected dropdown option index and whether that answer has been given.
 */
using UnityEngine;

namespace Electrones
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
