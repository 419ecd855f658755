/*
 * While the mouse is held on this object, gives its BoxCollider the isTrigger, center and size set
 * here, and on release puts back the values read in Awake. No change is made when DragGameObject
 * blocks dragging or when active is false.
 */
using Template;
using UnityEngine;
namespace Template
{
    [RequireComponent(typeof(BoxCollider), typeof(DragGameObject))]
    public class EditColliderWhenDrag : MonoBehaviour
    {
        public bool active = true;
        public bool isTrigger;

        public Vector3 center;

        public Vector3 size;
        BoxCollider boxCollider;
        DragGameObject dragGameObject;
        bool initIsTrigger;
        /// <summary>
        /// These are captured only once, in Awake, so collider changes made elsewhere later are
        /// undone on the next mouse release.
        /// </summary>
        Vector3 initCenter;
        Vector3 initSize;
        private void Awake()
        {
            boxCollider = GetComponent<BoxCollider>();
            dragGameObject = GetComponent<DragGameObject>();

            initIsTrigger = boxCollider.isTrigger;
            initCenter = boxCollider.center;
            initSize = boxCollider.size;


        }
        private void OnMouseDown()
        {
            if (dragGameObject.blockDrag)
            {
                return;
            }
            if (!active)
                return;
            boxCollider.isTrigger = isTrigger;
            boxCollider.center = center;
            boxCollider.size = size;
        }
        /// <summary>
        /// Restores even when the press changed nothing; that only rewrites the original values.
        /// </summary>
        private void OnMouseUp()
        {
            boxCollider.isTrigger = initIsTrigger;
            boxCollider.center = initCenter;
            boxCollider.size = initSize;
        }
    }

}
