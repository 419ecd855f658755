using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    /// <summary>
    /// Zoom in and zoom out buttons: focus the main camera on a tool of the experiment and back.
    /// The experiment sets active (and shows the zoom in button) when zooming makes sense.
    /// </summary>
    public class ZoomButton : MonoBehaviour
    {
        public Button zoomIn;
        public Button zoomOut;
        /// <summary>
        /// Which focus point of the camera, -1 its main one
        /// </summary>
        public int focusIndex = -1;
        public bool active;

        [HideInInspector]
        public bool isZoom;

        private CameraFucosOnObject fucosOnObject;

        private void Awake()
        {
            zoomIn.onClick.AddListener(Zoom);
            zoomOut.onClick.AddListener(Zoom);
        }

        private void Start()
        {
            fucosOnObject = FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>();
        }

        public void Zoom()
        {
            if (!isZoom && !active)
            {
                return;
            }
            isZoom = !isZoom;
            if (isZoom)
            {
                fucosOnObject.FocusOn(focusIndex);
            }
            else
            {
                fucosOnObject.FocusOff();
            }
            zoomIn.gameObject.SetActive(!isZoom);
            zoomOut.gameObject.SetActive(isZoom);
        }

        public void ResetValues()
        {
            isZoom = false;
            zoomIn.gameObject.SetActive(false);
            zoomOut.gameObject.SetActive(false);
        }
    }
}
