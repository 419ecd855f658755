/*
 * Focuses the camera on point foucsPointIndex only when camera 0 is active, no camera rotation is
 * under way, zoom is off and the quiz-five panel is hidden. Before focusing, it disables the tool
 * colliders and shows the button that ends the focus.
 */
using UnityEngine;
using Template;

namespace Element_properties
{
    public class ToolsFoucs : MonoBehaviour
    {
        public CameraFucosOnObject cameraFucos;
        public GameObject FucosOffButton;
        public DisableColliders disableColliders;
        public int foucsPointIndex;

        public void FoucsEvent()
        {
            if (FPSManager.instance.cameraMove.isRotateCamera)
                return;
            if (FPSManager.instance.indexCamera != 0)
                return;
            if (ZoomControl.instance.active)
                return;
            if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
                return;
            disableColliders.DisableCollider();
            cameraFucos.FocusOn(foucsPointIndex);
            FucosOffButton.SetActive(true);
        }
    }
}
