/*
 * Holds the object at a stored rotation on every physics step while active. SetActive switches
 * RotateWhenDrag off during that time and back on when released. SetRotation captures the current
 * rotation from the context menu.
 */
using UnityEngine;

namespace Template
{
    public class FixRotateObject : MonoBehaviour
    {
        public Quaternion fixQuaternion;
        public bool active;
        public RotateWhenDrag rotateWhenDrag;

        public void FixedUpdate()
        {
            if (active)
            {
                transform.rotation = fixQuaternion;
            }
        }

        public void SetActive(bool active)
        {
            this.active = active;
            if(rotateWhenDrag)
            {
                rotateWhenDrag.enabled = !active;
            }
        }
        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            fixQuaternion = this.transform.rotation;
        }
    }
}
