/*
 * Each frame, moves this object to the world point under the mouse, shifted by mOffset pixels and
 * kept at its current depth as seen by the main camera. It also zooms its own Camera by changing
 * the field of view from the scroll wheel.
 */
using UnityEngine;

namespace Template
{
    public class FollowMouse : MonoBehaviour
    {
        [SerializeField] float minZoom = 22;
        [SerializeField] float maxZoom = 40;
        [SerializeField] protected Vector3 mOffset;
        [SerializeField] float initZoom;
        float zoomValue;
        float mZCoord;

        Camera cam;


        private void Awake()
        {
            cam = GetComponent<Camera>();
        }


        void Update()
        {
            transform.position = GetMouseAsWorldPoint();
            Zoom();
        }

        protected Vector3 GetMouseAsWorldPoint()
        {
            mZCoord = FPSManager.instance.mainCamera.WorldToScreenPoint(gameObject.transform.position).z;

            Vector3 mousePoint = new Vector3(0, 0, 0);
            mousePoint = new Vector3(Input.mousePosition.x + mOffset.x, Input.mousePosition.y + mOffset.y, mousePoint.z);
            mousePoint.z = mZCoord;
            return FPSManager.instance.mainCamera.ScreenToWorldPoint(mousePoint);
        }

        void Zoom()
        {
            // Scrolling up lowers the field of view. zoomValue starts at 0, so the first frame
            // clamps it up to minZoom, 22 by default.
            zoomValue -= Input.mouseScrollDelta.y;
            zoomValue = Mathf.Clamp(zoomValue, minZoom, maxZoom);
            cam.fieldOfView = zoomValue;
        }

    }
}
