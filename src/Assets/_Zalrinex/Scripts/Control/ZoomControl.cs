/*
 * Toggles a magnifying-glass overlay and its toolbar icon. The parameterless ActiveMagnifyingGlass
 * flips the state, tells FPSManager about it and blocks CameraZoom while the glass is active. The
 * bool overload sets the state directly and shows the mask only when a camera condition holds.
 * Both overloads end with SetIcon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class ZoomControl : MonoBehaviour
    {
        public static ZoomControl instance;

        public GameObject magnifyingGlass;
        public Sprite closedMagnifyingGlass;
        public Sprite opendMagnifyingGlass;
        public Image magnifyingGlassImg;

        public bool active;

        private void Awake()
        {
            instance = this;
            // Sets the icon from the inspector value of active.
            SetIcon();

        }


        public void ActiveMagnifyingGlass(bool active)
        {
            this.active = active;
            magnifyingGlass.SetActive(active);
            // The mask image follows the state only when the camera-rotation manager's
            // activeCamera is false and a HelperPanel exists.
            if (!FPSManager.instance.cameraMove.cameraRotationManger.activeCamera && HelperPanel.instance)
            {
                UIReferncePanels.instance.maskImg.SetActive(active);
            }

            SetIcon();
        }

        public void ActiveMagnifyingGlass()
        {
            active = !active;
            FPSManager.instance.activeMagnify = active;
            FPSManager.instance.mainCamera.GetComponent<CameraZoom>().blockZoom = active;
            magnifyingGlass.SetActive(active);
            UIReferncePanels.instance.maskImg.SetActive(active);

            SetIcon();

        }

        private void SetIcon()
        {
            // An active glass shows the closed sprite, and an inactive one shows the opened
            // sprite.
            if (active)
            {
                magnifyingGlassImg.sprite = closedMagnifyingGlass;
            }
            else
            {
                magnifyingGlassImg.sprite = opendMagnifyingGlass;
            
            }
        }
    }
}
