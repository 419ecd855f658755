/*
 * Moves the lower Y bound of the ClampDragObjects on the same object to 0.83 with ChangeValues and
 * back to 0.78 with ResetValues.
 */
using UnityEngine;
using Template;

namespace Mixtures
{
    public class ChangeClamp : MonoBehaviour
    {
       private ClampDragObjects clampDrag;
        private void Awake()
        {
            clampDrag = GetComponent<ClampDragObjects>();
        }
        public void ChangeValues()
        {
            clampDrag.clampValues.minY = 0.83f;
        }
        public void ResetValues()
        {
            clampDrag.clampValues.minY = 0.78f;
        }
    }
}
