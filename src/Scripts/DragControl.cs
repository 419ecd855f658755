/*
 * Lets the player drag an object with the mouse at its current screen depth, and snaps it back to
 * its start position in every frame in which it is not dragged, unless stopReset is set.
 * OnMouseDown records the depth and grab offset that OnMouseDrag reuses. Press and release also
 * toggle ClampDragObjects and send pick-up and return events through XAPISender. Ruler and
 * RotateObject set stopReset and stopDragging to pin an object while it is measured.
 */
using Template;
using Wood;
using UnityEngine;

namespace Wood
{
    public class DragControl : MonoBehaviour
    {
        private Vector3 MOffset;
        float mZCoord;
        public bool isDragged;

        public bool stopReset;

        public bool stopDragging;

        Vector3 startPos;
        ClampDragObjects clampDragObjects;
        void Start()
        {
            clampDragObjects = GetComponent<ClampDragObjects>();
            startPos = transform.position;
        }

        // Update is called once per frame
        void Update()
        {
            if (stopReset) return;
            if (!isDragged)
            {
                RestPosition();
            }
        }

        void OnMouseDown()
        {
            if (clampDragObjects && !stopDragging) clampDragObjects.enabled = true;
            // Keeping the object's screen-space depth lets the 2D mouse position be projected back
            // onto the object's own plane.
            mZCoord = Camera.main.WorldToScreenPoint(gameObject.transform.position).z;
            MOffset = gameObject.transform.position - GetMouseworldPos();

            if (!GetComponent<RotateObject>()._canRotate)
                XAPISender.instance.SendLRSEvent("Pick Up " + GetComponent<Cube>().name, "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }

        private Vector3 GetMouseworldPos()
        {
            Vector3 mousePoint = Input.mousePosition;
            mousePoint.z = mZCoord;
            return Camera.main.ScreenToWorldPoint(mousePoint);
        }

        private void OnMouseDrag()
        {
            if (stopDragging) return;
            // Adding the stored offset keeps the grabbed point under the cursor, so the pivot does
            // not jump to it.
            transform.position = GetMouseworldPos() + MOffset;
            isDragged = true;
        }

        public void OnMouseUp()
        {
            isDragged = false;
            if (clampDragObjects) clampDragObjects.enabled = false;

            if(!stopDragging || !GetComponent<RotateObject>()._canRotate)
                XAPISender.instance.SendLRSEvent(GetComponent<Cube>().name + " return", "http://adlnet.gov/expapi/verbs/completed", string.Empty);

        }

        private void RestPosition()
        {
            if (transform.position != startPos)
                transform.position = startPos;
        }
    }
}
