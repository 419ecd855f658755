/*
 * Holds the object at a fixed rotation while it is dragged and at its Awake rotation otherwise. It
 * reads the drag state from DragGameObject if present, else from Drag.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class RotateWhenDrag : MonoBehaviour
    {
        [SerializeField]
        private Quaternion rotationValues;
        [SerializeField]
        private bool fromEuler;
        [SerializeField]
        private Vector3 rotation;


        private DragGameObject dragGameObject;
        private Drag drag;
        private Quaternion initRotation;
        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            drag = GetComponent<Drag>();
            initRotation = transform.rotation;
            // With fromEuler set, the inspector Euler angles replace the stored quaternion,
            // including any value saved by SetRotation.
            if (fromEuler)
                rotationValues = Quaternion.Euler(rotation);
        }

        private void Update()
        {
            // The rotation is written every frame, so other changes to it are overridden while
            // either drag component exists.
            if (dragGameObject )
            {
                if(dragGameObject.isDraging)
                    transform.rotation = rotationValues;
                else
                    transform.rotation = initRotation;

            }else if (drag)
            {
                if (drag.isDraging)
                    transform.rotation = rotationValues;
                else
                    transform.rotation = initRotation;
            }
        }

        [ContextMenu("Set Roatation")]
        public void SetRotation() {
            rotationValues = transform.rotation;
        }

        
    }
}
