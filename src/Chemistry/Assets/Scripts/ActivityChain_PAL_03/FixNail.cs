/*
 * Locks the nail in place when Fix is called. It disables dragging, rotation and height handling,
 * snaps to rotationValues, waits 0.7 seconds, then tweens back over 1 second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using DG.Tweening;
using UnityEngine.Events;

namespace ActivityChain_PAL_03
{
    public class FixNail : MonoBehaviour
    {
        [SerializeField]
        Quaternion rotationValues;

        Quaternion initRotation;

        private void Awake()
        {
            // Captured in Awake, so the nail returns to its rotation at load, not the rotation it
            // had when Fix was called.
            initRotation = transform.rotation;
        }

        public void Fix()
        {
            StartCoroutine(Fixer());
        }

        IEnumerator Fixer()
        {
            GetComponent<DragGameObject>().enabled = false;
            GetComponent<RotateWhenDrag>().enabled = false;
            GetComponent<ObjectHight>().enabled = false;
            // blockDrag is set as well as disabling the component, so the drag stays blocked even
            // if DragGameObject is enabled again.
            GetComponent<DragGameObject>().blockDrag = true;
            transform.rotation = rotationValues;
            yield return new WaitForSeconds(.7f);
            transform.DORotate(initRotation.eulerAngles, 1);
        }
    }
}
