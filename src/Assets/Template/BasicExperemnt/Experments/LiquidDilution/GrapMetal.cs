/*
 * Snaps a tagged object into this object's hold point on contact. Awake caches reffPoint's local
 * position and world rotation. The first tagged collider to enter is parented here and placed at
 * that position and rotation, and this collider is turned off so nothing else is grabbed.
 */
using UnityEngine;

namespace SodiumReaction
{
    public class GrapMetal : MonoBehaviour
    {
        [SerializeField]string reffTag;
        [SerializeField]Transform reffPoint;
        Collider thisCollider;
        Vector3 reffPos;
        Quaternion reffRot;
        private void Awake()
        {
            reffPos = reffPoint.localPosition;
            reffRot = reffPoint.rotation;
            thisCollider = GetComponent<Collider>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (!other.gameObject.CompareTag(reffTag))
            {
                return;
            }

            other.transform.SetParent(transform);
            other.transform.localPosition = reffPos;
            other.transform.rotation = reffRot;
            thisCollider.enabled = false;
        }
        private void OnMouseUp()
        {
            // The collider is toggled by the mouse only when the object has exactly three
            // children.
            if (transform.childCount == 3)
                thisCollider.enabled = true;
        }
        private void OnMouseDown()
        {
            if (transform.childCount == 3)
                thisCollider.enabled = false;
        }
    }
}
