/*
 * While the left mouse button is held, moves this object to the world point under the cursor plus
 * mOffset, keeping its current depth from the attached camera.
 */
using UnityEngine;

public class CameraC : MonoBehaviour
{
    Camera cam;
    /// <summary>
    /// Starts false, so following happens even before the first click.
    /// </summary>
    public bool mouseUP;
    [SerializeField]
    protected Vector3 mOffset;


    void Awake()
    {
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mouseUP = false;
        }

        if (Input.GetMouseButtonUp(0))
        {
            mouseUP = true;
        }

        if (mouseUP == false)
        {
            // Reusing the current depth keeps the object at the same distance from the camera.
            float depthCatch = cam.WorldToScreenPoint(gameObject.transform.position).z;
            Vector3 pos = new Vector3(0, 0, 0);
            pos = new Vector3(Input.mousePosition.x + mOffset.x, Input.mousePosition.y + mOffset.y, depthCatch);
            transform.position = cam.ScreenToWorldPoint(pos);
        }
    }
}
