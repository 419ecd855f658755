/*
 * Invokes the mouseDown UnityEvent whenever this object's collider is clicked.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class OnMouseDownEvent : MonoBehaviour
    {
        public UnityEvent mouseDown;
        private void OnMouseDown()
        {
            mouseDown.Invoke();
        }
    }
}
