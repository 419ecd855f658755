using UnityEngine;

namespace Template
{
    /// <summary>
    /// Zooms the camera in and out with the mouse wheel, unless blocked (over a scrolling panel, the magnifying glass)
    /// </summary>
    public class CameraZoom : MonoBehaviour
    {
        public float speedZoom = 5f;
        public float minZoomFOV = 22f;
        public float maxZoomFOV = 70f;
        public bool blockZoom;

        private Camera cam;

        private void Awake()
        {
            cam = GetComponent<Camera>();
        }

        private void Update()
        {
            if (blockZoom)
            {
                return;
            }
            float scroll = Input.mouseScrollDelta.y;
            if (scroll != 0)
            {
                cam.fieldOfView = Mathf.Clamp(cam.fieldOfView - scroll * speedZoom, minZoomFOV, maxZoomFOV);
            }
        }
    }
}
