/*
 * Forces a preset rotation while the object is being dragged and its starting rotation otherwise,
 * overwriting transform.rotation every frame. RotateToEmpty disables it so its own tweens are not
 * overridden.
 */
using UnityEngine;

namespace Template
{
    public class RotateWhenDrag : MonoBehaviour
    {
        [SerializeField]
        public Quaternion rotationValues;
        private DragGameObject dragGameObject;

        private Quaternion initRotation;

        /// <summary>
        /// Lets other code change the rest rotation captured in Awake.
        /// </summary>
        public Quaternion InitRotation { get => initRotation; set => initRotation = value; }

        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            initRotation= transform.rotation;
           

        }

        void Update()
        {

            if (dragGameObject.isDraging)
            {
                transform.rotation= rotationValues;

            }
            else
            {
                transform.rotation = initRotation;
            }


        }

        /// <summary>
        /// Editor helper that stores the current rotation as the rotation used while dragging.
        /// </summary>
        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            rotationValues = transform.rotation;
        }
    }
}
