/*
 * Moves the object with the mouse at a constant camera depth. On press it records the object's
 * screen-space z and its offset from the cursor's world point. Each drag frame places it at the
 * cursor's world point plus that offset unless blockDrag is set. Release clears isDraging.
 */
using Template;
using UnityEngine;


namespace ReactionOfMetalsWithWater
{
    public class Drag : MonoBehaviour
    {
        public bool isDraging;
        public bool blockDrag;
        protected Vector3 mOffset;
        float mZCoord;

        void OnMouseDown()
        {
            mZCoord = FPSManager.instance.mainCamera.WorldToScreenPoint(gameObject.transform.position).z;
            // Keeping this offset leaves the grabbed point under the cursor, so the object does
            // not jump to centre on it.
            mOffset = gameObject.transform.position - GetMouseAsWorldPoint();
            isDraging = true;
        }
        public void OnMouseUp()
        {
            isDraging = false;
        }
        protected Vector3 GetMouseAsWorldPoint()
        {
            Vector3 newMp = new Vector3(0.0f, 0.0f, 0.0f);
            newMp = new Vector3(Input.mousePosition.x, Input.mousePosition.y, newMp.z);
            // Using the recorded depth keeps ScreenToWorldPoint on the plane parallel to the
            // camera at the object's distance.
            newMp.z = mZCoord;
            return FPSManager.instance.mainCamera.ScreenToWorldPoint(newMp);
        }
        void OnMouseDrag()
        {
            if (blockDrag) return;
            transform.position = GetMouseAsWorldPoint() + mOffset;
        }

    }
}
