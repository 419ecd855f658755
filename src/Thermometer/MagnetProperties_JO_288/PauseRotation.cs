/*
 * Holds an object at a stored rotation. SetActive(true) snaps it to fixQuaternion and disables
 * RotateWhenDrag, and SetActive(false) turns dragging back on. SetRotation stores the current
 * world rotation from the editor context menu.
 */
using UnityEngine;
using Template;

namespace MagnetProperties_JO_288
{
    public class PauseRotation : MonoBehaviour
    {
        public Quaternion fixQuaternion;
        public bool active;
        public RotateWhenDrag rotateWhenDrag;

        public void SetActive(bool active)
        {
            this.active = active;
            if (active)
            {
                transform.rotation = fixQuaternion;
            }
            if (rotateWhenDrag)
                rotateWhenDrag.enabled = !active;
        }

        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            fixQuaternion = transform.rotation;
        }
    }
}
