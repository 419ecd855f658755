/*
 * Stores the correct option index for a dropdown and whether it has been answered.
 */
using UnityEngine;

namespace RockRecognition245
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
