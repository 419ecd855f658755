/*
 * Drags a ring that pulls the boat. Each drag frame disables step switching, tops up fill when it
 * is below 40, and unlocks dragging only when fill is above 38. While the ring keeps moving left
 * within the clamp range and fill is at least 38, the clamp's maxX follows it and the boat is
 * placed at point1's x minus gg. Releasing the mouse calls Decrease(1) on fill.
 */
using UnityEngine;
using Template;

namespace the_effect_of_force_on_bodies
{
    public class RingManager : MonoBehaviour
    {
        public Template.FillingSolotion fill;
        public Transform point1;
        public Transform point2;
        public GameObject boat;
      

        public string point2Name;
        public Template.ClampDragObjects clampDragObjects;


        private bool fix;
        private float maxX;
        public Transform initBoat;
        public float gg;

        void Start()
        {
            maxX = clampDragObjects.clampValues.maxX;
        }

        private void OnMouseUp()
        {
            fill.Decrease(1);
        }


        void OnMouseDrag()
        {
            EventsManager.instance.DisableSwitchStepsOrder();
            // The top-up runs before the lock check, so a low fill is raised first on the same
            // frame and can unlock the drag immediately.
            if (fill.currentFill < 40)
            {
                fill.Increase(39);
            }

            if (fill.currentFill > 38)
            {
                GetComponent<DragGameObject>().blockDrag = false;
            }
            else
            {
                GetComponent<DragGameObject>().blockDrag = true;
            }


            float dis = Vector3.Distance(point1.transform.position, point2.transform.position);

            maxX = transform.position.x;
             // Example: with bounds -1.4 to -1.0 and the ring at -1.2, maxX becomes -1.2; moving
             // back to -1.1 then fails the test and the boat stays put.
             if (clampDragObjects.clampValues.maxX > maxX && clampDragObjects.clampValues.minX < maxX &&
                 fill.currentFill >= 38)
            {
                clampDragObjects.clampValues.maxX = maxX;
                boat.transform.position = new Vector3(point1.transform.position.x - gg, boat.transform.position.y,
                    boat.transform.position.z);
            }
        }
    }
}
