/*
 * Turns ClampDragObjects on only while the mouse button is held on this object, and only if
 * dragging is not blocked at press time. Without a DragGameObject, clicks do nothing.
 */
using UnityEngine;

namespace Template
{
    public class InputClamp : MonoBehaviour
    {
        ClampDragObjects clampDragObjects;
        DragGameObject drag;
        private void Awake()
        {
            clampDragObjects = GetComponent<ClampDragObjects>();
            drag = GetComponent<DragGameObject>();
        }

        private void OnMouseDown()
        {
            if (!drag)
                return;

            if (clampDragObjects && !drag.blockDrag)
            {
                clampDragObjects.enabled = true;
            }
        }
        private void OnMouseUp()
        {
            if (!drag)
                return;

            // Release disables the clamp even when it was never enabled.
            if (clampDragObjects)
            {
                clampDragObjects.enabled = false;
            }
        }

    }
}
