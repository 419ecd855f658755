/*
 * Editor context-menu helper that adds a box collider, a rigidbody and the drag, reposition,
 * rotate, height and camera-reset components to this object.
 */
using UnityEngine;

namespace Template
{
    public class SetScripts : MonoBehaviour
    {
        [ContextMenu("Set script")]
        public void SetScriptsOnObject()
        {


            gameObject.AddComponent(typeof(BoxCollider));
            gameObject.AddComponent(typeof(Rigidbody));
            var g = GetComponent<Rigidbody>();
            g.useGravity = false;
            // Kinematic with gravity off, so physics neither drops nor pushes the object.
            g.isKinematic = true;




            gameObject.AddComponent(typeof(DragGameObject));
            gameObject.AddComponent(typeof(RepostionObject));
            gameObject.AddComponent(typeof(RotateWhenDrag));
            gameObject.AddComponent(typeof(ObjectHight));
            gameObject.AddComponent(typeof(ResetMainCamera));



        }
    }
}
