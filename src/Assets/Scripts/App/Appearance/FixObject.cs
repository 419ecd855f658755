/*
 * Snaps this object onto the collider whose name exactly equals otherName. It then sends a "Pin
 * Moved" completed statement through XAPISender, marks itself fixed and disables that collider's
 * BoxCollider so nothing else can fill the slot. It also stops dragging. Drag.OnMouseUp reads
 * isFixed to decide whether to snap back.
 */
using DG.Tweening;
using UnityEngine;
using Template;

namespace Refraction
{
    public class FixObject : MonoBehaviour
    {
        public bool isFixed;
        public string otherName;
        int counter;


        private void OnTriggerEnter(Collider other)
        {
            // Exact name match, unlike the substring checks in GlassSlab and Protractor.
            if (other.gameObject.name.Equals(otherName))
            {

                XAPISender.instance.SendLRSEvent("Pin Moved", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
                transform.position = other.transform.position;
                isFixed = true;
                // The other object must have a BoxCollider, or this line throws.
                other.GetComponent<BoxCollider>().enabled = false;
                if ((bool)(Object)GetComponent<Drag>())
                {
                    GetComponent<Drag>().canMoving = false;
                }
                if ((bool)(Object)GetComponent<Drag>())
                {
                    GetComponent<Drag>().enabled = false;
                }
                counter++;
            }
        }
    }
}
