/*
 * Moves this object while the mouse is within one pixel of a screen edge. Left and right edges
 * move it along x and top and bottom edges along z, by the opposite of the raw mouse movement.
 */
using UnityEngine;

namespace Template
{
    public class CameraFollowMouse : MonoBehaviour
    {

        float speed = 10.0f;
        int boundary = 1;
        int width;
        int height;

        void Start()
        {
            // Screen size is read once at Start, so a later resize keeps the old edges.
            width = Screen.width;
            height = Screen.height;
        }

        void Update()
        {
            // Read out mouse's x-position
            if (Input.mousePosition.x > width - boundary)
            {
                // Both sides use the same sign, so moving the mouse right pushes the object toward
                // negative x.
                transform.position -= new Vector3(Input.GetAxisRaw("Mouse X") * Time.deltaTime * speed, 0, 0);
            }
            if (Input.mousePosition.x < boundary)
            {
                transform.position -= new Vector3(Input.GetAxisRaw("Mouse X") * Time.deltaTime * speed, 0, 0);
            }

            // Read out mouse's y-position
            if (Input.mousePosition.y > height - boundary)
            {
                transform.position -= new Vector3(0, 0, Input.GetAxisRaw("Mouse Y") * Time.deltaTime * speed);
            }
            if (Input.mousePosition.y < boundary)
            {
                transform.position -= new Vector3(0, 0, Input.GetAxisRaw("Mouse Y") * Time.deltaTime * speed);
            }


        }

    }
}
