/*
 * Lets a cube be dragged with the mouse at its current screen depth and snaps it back to its start
 * position every frame it is not held. stopDragging blocks movement while the scale or ruler holds
 * the cube, and stopReset suspends the snap-back so the cube stays where they put it. Pick-up and
 * return are reported as xAPI events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace How_do_I_determine_the_density_of_some_objects
{
    public class DragControl : MonoBehaviour
    {
        /// <summary>
        /// World-space gap between the cube and the mouse point at press time, so the cube keeps
        /// its grip point instead of jumping to the cursor.
        /// </summary>
        private Vector3 MOffset;
        private float mZCoord;
        public bool isDragged;
        public bool stopReset;
        public bool stopDragging;
        Vector3 startPos;
        private Template.ClampDragObjects clampDragObjects;
        private void Start()
        {
            clampDragObjects = GetComponent<Template.ClampDragObjects>();
            // Captured once at Start; RestPosition always returns the cube here.
            startPos = transform.position;
        }
        private void Update()
        {
            if (stopReset)//for hight
                return;
            if (!isDragged)
            {
                RestPosition();
            }
        }
        private void OnMouseDown()
        {

            if (clampDragObjects && !stopDragging)
            {
                clampDragObjects.enabled = true;
            }
            // Screen depth of the cube, reused in GetMouseworldPos so the drag stays in a plane
            // facing the camera.
            mZCoord = Camera.main.WorldToScreenPoint(
                gameObject.transform.position).z;

            MOffset = gameObject.transform.position - GetMouseworldPos();
            // The pick-up event is skipped while the cube is in rotation mode on the ruler.
            if (!GetComponent<RotateObject>()._canRotate)
            {
                Template.XAPISender.instance.SendLRSEvent("Pick Up " + GetComponent<Cube>().name, "http://adlnet.gov/expapi/verbs/completed", "");
            }
        }
        private Vector3 GetMouseworldPos()
        {
            Vector3 mpos = Input.mousePosition;
            mpos.z = mZCoord;
            return Camera.main.ScreenToWorldPoint(mpos);

        }


        void OnMouseDrag()
        {
            if (stopDragging)
                return;
            transform.position = GetMouseworldPos() + MOffset;
            isDragged = true;
        }

        public void OnMouseUp()
        {
            isDragged = false;
            if (clampDragObjects)
            {
                clampDragObjects.enabled = false;
            }

            // The return event is sent unless dragging is blocked and the cube is in rotation mode
            // at the same time.
            if (!stopDragging || !GetComponent<RotateObject>()._canRotate)
            {
                Template.XAPISender.instance.SendLRSEvent(GetComponent<Cube>().name + " return", "http://adlnet.gov/expapi/verbs/completed", "");
            }
        }
        void RestPosition()
        {
            if (transform.position != startPos)
                transform.position = startPos;
        }
    }
}
