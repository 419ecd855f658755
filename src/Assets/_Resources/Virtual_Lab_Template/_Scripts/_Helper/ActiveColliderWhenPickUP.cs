/*
 * Enables the colliders of the listed objects while this object is pressed and disables them on
 * release.
 */
using UnityEngine;

namespace Template
{
    public class ActiveColliderWhenPickUP : MonoBehaviour
    {
        public GameObject[] objects;

        private void OnMouseDown()
        {
            Active(true);
        }

        private void OnMouseUp()
        {
            Active(false);
        }

        private void Active(bool value)
        {
            foreach (var item in objects)
            {
                var col = item.GetComponent<Collider>();
                if (col)
                {
                    col.enabled = value;
                }
            }
            // GetComponent<Collider> returns only the first collider, so a second pass also sets a
            // SphereCollider that may be a different component.
            foreach (var item in objects)
            {
                var col = item.GetComponent<SphereCollider>();
                if (col)
                {
                    col.enabled = value;
                }
            }
        }
    }
}
