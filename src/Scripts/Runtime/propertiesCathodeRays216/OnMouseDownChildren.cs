/*
 * Forwards clicks on this object to the linked EventMoveAndReset, so a child collider can start
 * the same handling.
 */
using UnityEngine;

namespace propertiesCathodeRays216
{
    public class OnMouseDownChildren : MonoBehaviour
    {
        public EventMoveAndReset eventMoveAndReset;

        private void OnMouseDown()
        {
            eventMoveAndReset.HandleMouse();
        }
    }
}
