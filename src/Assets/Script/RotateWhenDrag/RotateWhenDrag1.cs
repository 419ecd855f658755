/*
 * Copies rotationTransform's rotation every frame while the object is dragged, and otherwise holds
 * the rotation captured in Awake. It follows the source transform live rather than a stored value.
 */
using UnityEngine;

namespace Template
{
    public class RotateWhenDrag1 : MonoBehaviour
    {
        [SerializeField]
        private  Transform rotationTransform;
        private DragGameObject dragGameObject;
        private Quaternion initRotation;

        void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            initRotation = transform.rotation;
        }

        // Update is called once per frame
        void Update()
        {
            if(dragGameObject.isDraging)
            {
                transform.rotation = rotationTransform.rotation;
            }
            else
            {
                transform.rotation = initRotation;
            }
        }
    }
}
