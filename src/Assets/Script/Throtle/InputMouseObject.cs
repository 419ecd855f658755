/*
 * Relays Unity's built-in mouse callbacks for this object's collider to UnityEvents set in the
 * inspector, so other components can react to clicks, drags and hover. Each callback invokes only
 * its matching event, and Unity finds these methods by name.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class InputMouseObject : MonoBehaviour
    {
        public UnityEvent OnMouseDownEvent, OnMouseUpEvent,
                          OnMouseDragEvent, OnMouseEnterEvent,
                          OnMouseExitEvent, OnMouseOverEvent;


        private void OnMouseDown()
        {
            OnMouseDownEvent.Invoke();
        }

        /// <summary>
        /// Unlike the other handlers this one is public, so it can also be called directly as well
        /// as by Unity.
        /// </summary>
        public void OnMouseUp()
        {
            OnMouseUpEvent.Invoke();
        }


        private void OnMouseDrag()
        {
            OnMouseDragEvent.Invoke();
        }

        private void OnMouseEnter()
        {
            OnMouseEnterEvent.Invoke();
        }

        private void OnMouseExit()
        {
            OnMouseExitEvent.Invoke();
        }

        private void OnMouseOver()
        {
            OnMouseOverEvent.Invoke();
        }
    }
}
