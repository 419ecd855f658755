/*
 * Turns the object about Z while it is dragged so that it follows the cursor.
 */
using UnityEngine;

namespace Refraction
{
    public class Rotate : MonoBehaviour
    {
        void OnMouseDrag() {

            

            // Both points are in viewport units, 0 to 1 on each axis, so on a non-square screen
            // the angle differs from the on-screen angle.
            Vector2 screenPoint = Camera.main.WorldToViewportPoint(transform.position);
            Vector2 offset = Camera.main.ScreenToViewportPoint(Input.mousePosition);
            float angle = AngleBetweenTwoPoints(screenPoint, offset);
            // Replaces the whole rotation, so any X or Y rotation is lost.
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
        }

        float AngleBetweenTwoPoints(Vector3 a, Vector3 b) {
            // Angle of the vector from b to a; an object at (0.5, 0.5) with the cursor at (0.5,
            // 0.2) gives atan2(0.3, 0) = 90 degrees.
            return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
        }
    }
}
