/*
 * Holds three inspector-editable text fields, each shown as a ten-line text area.
 */
using UnityEngine;

namespace Template
{
    public class DescriptionObject : MonoBehaviour
    {
        [TextArea(10, 10)]
        public string description;
        [TextArea(10, 10)]
        public string interactWith;
        [TextArea(10, 10)]
        public string events;
    }
}
