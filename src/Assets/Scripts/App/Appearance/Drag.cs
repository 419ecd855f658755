/*
 * Drags an object over the horizontal plane at the height it had when the drag began, projecting
 * the cursor through whichever camera is active. On release it snaps the object back to where the
 * drag began unless a FixObject on it has been fixed. Reset also clears the fixed flags on Pin and
 * FixObject so the object can be placed again. The start and end UnityEvents fire on mouse down
 * and on reset.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Refraction
{
    public class Drag : MonoBehaviour
    {
        public Transform ruler;
        public float diffValue = 0.5f;
        /// <summary>
        /// Allow to move Object
        /// </summary>
        public bool canMoving = true;
        /// <summary>
        /// Allow this object to reset position again
        /// </summary>
        public bool canReset;
        /// <summary>
        /// Angle / Ruler / Pins
        /// </summary>
        public bool clampX;
        public float minX;
        public float maxX;
        public UnityEvent start;
        public UnityEvent end;
        Vector3 dist;
        Vector3 startPos;
        float posX;
        float posZ;
        float posY;
      

        /// <summary>
        /// Stores the offset between cursor and object in screen space so the object does not jump
        /// to the cursor; mousePosition.z is 0, so posZ is minus the object's depth and the drag
        /// keeps that depth. An object 4 units away gives posZ -4, and later z = 0 - (-4) = 4.
        /// </summary>
        private void OnMouseDown() {
            startPos = transform.position;
            dist = ActiveCamera().WorldToScreenPoint(transform.position);
            posX = Input.mousePosition.x - dist.x;
            posY = Input.mousePosition.y - dist.y;
            posZ = Input.mousePosition.z - dist.z;
            // Fires even when canMoving is false.
            start.Invoke();
        }
        private void OnMouseDrag() {
            if (!canMoving)
                return;

            float x = Input.mousePosition.x - posX;
            float y = Input.mousePosition.y - posY;
            float z = Input.mousePosition.z - posZ;
            Vector3 targetPos = ActiveCamera().ScreenToWorldPoint(new Vector3(x,y, z));

            if (!clampX) {
                // Y is held at startPos.y, so the object slides flat over the surface.
                transform.position = new Vector3(targetPos.x, startPos.y, targetPos.z);
                return;
            }
            // With minX 0 and maxX 1, a cursor x of 1.3 places the object at x 1.
            transform.position = new Vector3(Mathf.Clamp(targetPos.x, minX, maxX), startPos.y, targetPos.z);
        }

        private void OnMouseUp() {
            if (!canReset)
                return;

            // The cast uses Unity's overloaded bool, so a missing or destroyed FixObject counts as
            // absent and the object always resets.
            if ((bool)(Object)GetComponent<FixObject>()) {
                if (!GetComponent<FixObject>().isFixed) {
                    Reset();
                }
            }
            else {
                Reset();
            }
        }

        /// <summary>
        /// Reset to start position
        /// </summary>
        public void Reset() {
           
            // startPos is set on every mouse down, so this returns the object to where the last
            // drag began, not to where it spawned.
            transform.position = startPos;
            end.Invoke();
            
            if ((bool)(Object)GetComponent<Pin>()) {
                GetComponent<Pin>().isFixed = false;
            }
            if ((bool)(Object)GetComponent<FixObject>()) {
                GetComponent<FixObject>().isFixed = false;
            }

        }

        /// <summary>
        ///Get current active camera
        /// </summary>
        /// <returns>active camera</returns>
        private Camera ActiveCamera() {
            // Returns the last camera in Camera.allCameras whose GameObject is active, or null if
            // none is, in which case the calls above throw.
            Camera activeCamera = null;
            foreach (Camera camera in Camera.allCameras) {
                if (camera.gameObject.activeInHierarchy) {
                    activeCamera = camera;
                }
            }
            return activeCamera;
        }

        private bool InRange(float x,float y,float diff) {

            // Absolute difference within diff; 1.2 and 1.6 with diff 0.5 gives true.
            if (Mathf.Abs(x - y) <= diff) {
                return true;
            }
            return false;
        }


    }
}
