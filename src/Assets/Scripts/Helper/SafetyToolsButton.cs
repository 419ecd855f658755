/*
 * Opens the safety panel from the button on this object. It moves the camera to position 0, turns
 * off camera rotation, hides the helper bar, its button and the main local panel, and reports the
 * press.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class SafetyToolsButton : MonoBehaviour
    {
        Button button;
        private void Awake()
        {
            button = GetComponent<Button>();
        }
        private void Start()
        {
            button.onClick.AddListener(SafetyToolsButtonClick);
        }
        void SafetyToolsButtonClick()
        {
            // The magnifier is closed from the main view before the guards, so a click refused on
            // camera index 1 or during rotation still closes it.
            if(FPSManager.instance.mainCamera.GetComponent<CameraMovement>().IsMainView())
            {
                ZoomControl.instance.ActiveMagnifyingGlass(false);
            }
            if (FPSManager.instance.indexCamera == 1)
            {
                return;
            }
            if (FPSManager.instance.cameraMove.isRotateCamera)
            {
                return;
            }
            FPSManager.instance.mainCamera.GetComponent<CameraMovement>().MoveToPos(0);
            FPSManager.instance.mainCamera.GetComponent<CameraRotationManger>().ActiveRotation(false);
            UIReferncePanels.instance.safetyPanel.SetActive(true);
            UIReferncePanels.instance.helperPanel.SetActive(false);
            UIReferncePanels.instance.helperPanelButton.SetActive(false);
            UIReferncePanels.instance.mainLocalPanel.SetActive(false);
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Safety Button pressed", ID.pressed, string.Empty);
            }
        }
    }
}
