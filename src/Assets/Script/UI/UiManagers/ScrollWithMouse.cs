/*
 * Blocks camera zoom while the pointer is over this element and unblocks it on exit. Both handlers
 * do nothing while FPSManager reports that magnify is active.
 */
using UnityEngine;

namespace Template
{
    public class ScrollWithMouse : MonoBehaviour
    {
        public void OnMouseEnterEvent()
        {
            if (!FPSManager.instance.activeMagnify)
                FPSManager.instance.mainCamera.GetComponent<CameraZoom>().blockZoom = true;
        }

        public void OnMouseExitEvent()
        {
            if (!FPSManager.instance.activeMagnify)
                FPSManager.instance.mainCamera.GetComponent<CameraZoom>().blockZoom = false;
        }
    }
}
