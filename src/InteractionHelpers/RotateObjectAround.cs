/*
 * Runs a timed orbit. When the trigger object enters, this object snaps to pointRotate plus offset
 * and rotates around that point for duration seconds, with drag behaviour suspended.
 * RotateThenStop drives the sequence through EndAfter, which calls PlayRotate, waits, then calls
 * EndRotate. The three UnityEvents fire at the snap, the start of the spin and its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
namespace Template
{
    public class RotateObjectAround : MonoBehaviour
    {
        public GameObject otherName;
        public Transform pointRotate;
        public Vector3 AXIS;
        public float angle;
        public float speed;
        public float duration;
        public bool completed;
        public bool isRotating;
        public UnityEvent beforeMix;
        public UnityEvent whileMix;
        public UnityEvent endMix;
        RotateWhenDrag rotateWhenDrag;
        RepostionObject repostionObject;
        DragGameObject dragGameObject;
        public Vector3 offset;
        private void Awake()
        {
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }
        private void Update()
        {
            if (isRotating)
            {
                // Advances angle * speed degrees per second about AXIS through pointRotate. For
                // example, angle 90 and speed 2 give 180 degrees per second.
                transform.RotateAround(new Vector3(pointRotate.position.x, pointRotate.position.y, pointRotate.position.z), AXIS, angle * Time.deltaTime * speed);
                // After each step, zeroes the y component of the rotation quaternion while keeping
                // x, z and w.
                transform.rotation = new Quaternion(transform.rotation.x, 0, transform.rotation.z, transform.rotation.w);
            }
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject == otherName)
            {
                // Needs a BoxCollider. Disabling it stops the trigger from firing again while the
                // object sits at the pivot.
                this.GetComponent<BoxCollider>().enabled = false;
                transform.position = pointRotate.position + offset;
                RotateThenStop();
                beforeMix.Invoke();
            }
        }
        public void PlayRotateAfter(float time)
        {
            StartCoroutine(StartAfter(time));
        }

        public void PlayRotate()
        {
            // Each drag-related component is optional. Whichever ones exist are disabled, and
            // isRotating is set in both branches.
            if (rotateWhenDrag != null || dragGameObject != null || repostionObject != null)
            {
                if (rotateWhenDrag != null) rotateWhenDrag.enabled = false;
                if (dragGameObject != null)
                {
                    dragGameObject.enabled = false;
                    dragGameObject.blockDrag = true;
                }
                if (repostionObject != null) repostionObject.enabled = false;
                isRotating = true;
            }
            else
            {
                isRotating = true;
            }
            whileMix.Invoke();
            completed = false;
            
        }

        public void EndRotate()
        {
            isRotating = false;
            completed = true;
            endMix.Invoke();
            if (rotateWhenDrag != null || dragGameObject != null || repostionObject != null)
            {
                // Only blockDrag is cleared here, so the components disabled in PlayRotate stay
                // disabled.
                if (dragGameObject != null) dragGameObject.blockDrag = false;
            }
        }

        public void RotateThenStop()
        {
            StartCoroutine(EndAfter(duration));
        }

        IEnumerator EndAfter(float time)
        {
            PlayRotate();
            yield return new WaitForSeconds(time);
            EndRotate();
        }

        IEnumerator StartAfter(float time)
        {
            yield return new WaitForSeconds(time);
            RotateThenStop();
        }


    }
}
