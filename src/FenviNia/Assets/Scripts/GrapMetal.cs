/*
 * Snaps an object with the given tag onto this one when it enters the trigger: it becomes a child
 * at the stored local offset and world rotation, and this trigger is switched off.
 */
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class GrapMetal : MonoBehaviour
    {
        [SerializeField]
        private string reffTag;
        [SerializeField]
        private Transform reffPoint;


        private Collider thisCollider;
        private Vector3 reffPos;
        private Quaternion reffRot;


        private void Awake()
        {
            reffPos = reffPoint.localPosition;
            reffRot = reffPoint.rotation;
            thisCollider = GetComponent<Collider>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!other.gameObject.CompareTag(reffTag))
                return;
            other.transform.SetParent(transform);
            other.transform.localPosition = reffPos;
            other.transform.rotation = reffRot;
            thisCollider.enabled = false;
        }


        private void OnMouseUp()
        {
            // The trigger comes back only while the object has exactly two children; OnMouseDown
            // switches it off again, so no grab fires during a drag.
            if (transform.childCount == 2)
                thisCollider.enabled = true;
        }


        private void OnMouseDown()
        {
            if (transform.childCount == 2)
                thisCollider.enabled = false;
        }


    }
}
