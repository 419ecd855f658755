using UnityEngine;

namespace Rope
{
    // Moves the rope's end with the mouse, at its own distance from the camera, until it is connected.
    public class MouseDraggable : MonoBehaviour
    {
        public bool isConncted;

        private Vector3 offset;
        private float screenZ;

        void OnMouseDown()
        {
            if (isConncted)
                return;
            screenZ = Camera.main.WorldToScreenPoint(transform.position).z;
            offset = transform.position - MouseWorldPosition();
        }

        void OnMouseDrag()
        {
            if (isConncted)
                return;
            transform.position = MouseWorldPosition() + offset;
        }

        Vector3 MouseWorldPosition()
        {
            Vector3 mouse = Input.mousePosition;
            mouse.z = screenZ;
            return Camera.main.ScreenToWorldPoint(mouse);
        }
    }
}
