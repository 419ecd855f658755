/*
 * Resets tools and view when this object is clicked, unless the tools zoom is active: with camera
 * index 1 it repositions the tools, otherwise it turns off the magnifying glass, and a rotating
 * main camera also gets reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    public class ResetMainCamera : MonoBehaviour
    {
        CameraMovement cameraMovement;
        DragGameObject drag;


        private void Awake()
        {
            drag = GetComponent<DragGameObject>();
        }

        void Start()
        {
           cameraMovement = FPSManager.instance.mainCamera.GetComponent<CameraMovement>();
        }
        private void OnMouseDown()
        {
            if (ZoomToTools.instance && ZoomToTools.instance.IsToolsZoom)
                return;
            if (FPSManager.instance.indexCamera == 1)
            {
                EventsManager.instance.RepostionTools();
            }
            else
            {
                ZoomControl.instance.ActiveMagnifyingGlass(false);
            }

            // This runs after either branch above, so with camera index 1 and a rotating camera,
            // RepostionTools is called twice.
            if(cameraMovement.isRotateCamera)
            {
                EventsManager.instance.RepostionTools();
                HelperPanel.instance.ResetCamera();
            }
        }


        /// <summary>
        /// This blocks dragging for 0.3 seconds and then allows it again.
        /// </summary>
        IEnumerator ResetDarg()
        {
            drag.blockDrag = true;
            yield return new WaitForSeconds(0.3f);
            drag.blockDrag = false;
        }
    }
}
