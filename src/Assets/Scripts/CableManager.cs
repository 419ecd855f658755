/*
 * Moves a boat along x while this cable object is dragged, as long as the drag reaches further
 * left than before and fill is at least 99. Each drag frame that qualifies lowers the shared
 * clamp's maxX to the current x, so the upper bound follows the furthest-left position reached. It
 * then places the boat at initBoat's x minus gg times the distance between startPosition and
 * endPosition.
 */
using DG.Tweening;
using UnityEngine;

namespace the_effect_of_force_on_bodies
{
    public class CableManager : MonoBehaviour
    {
        public float gg;
        public GameObject startPosition;
        public GameObject endPosition;
        public GameObject boat;
        public Transform initBoat;

        public Template.ClampDragObjects clampDragObjects;
        public GameObject parent;
        public Template.FillingSolotion fill;

        private float maxX;

        private bool fix;

        void Start()
        {
            // Stores the starting upper bound; every drag frame overwrites it with the current x.
            maxX = clampDragObjects.clampValues.maxX;
        }

        private void OnMouseDown()
        {
            fix = true;
        }

        private void OnMouseUp()
        {
            fix = false;
        }

        void OnMouseDrag()
        {
            
            float dis = Vector3.Distance(startPosition.transform.position, endPosition.transform.position);

            maxX = transform.position.x;
            // Example: with bounds -1.4 to -1.0 and the cable at -1.2, maxX becomes -1.2; a later
            // frame at -1.1 fails the first test and leaves the boat alone.
            if (clampDragObjects.clampValues.maxX > maxX && clampDragObjects.clampValues.minX < maxX && fill.currentFill >= 99)
            {
                clampDragObjects.clampValues.maxX = maxX;
                boat.transform.position = new Vector3(initBoat.position.x - gg * dis, boat.transform.position.y,
                    boat.transform.position.z);
            }
        }
    }
}
