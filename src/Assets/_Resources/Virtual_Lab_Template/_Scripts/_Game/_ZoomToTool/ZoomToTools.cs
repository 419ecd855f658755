/*
 * Toggles a close-up view of the lab table from the zoom button; while it is active, the player
 * can pan the main camera sideways and change its field of view. Zoom refuses the toggle when
 * another camera mode, panel or quiz is in control, then flips isZoom and passes it to
 * ZoomToTable. ZoomToTable swaps the input method, button sprite and localized label, shows or
 * hides UI panels, and starts or reverses the tweens. Update only pans and zooms while
 * isToolsZoom, which ZoomToTable sets, is true.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityStandardAssets.CrossPlatformInput;
using AutoLocalization;

namespace Template
{
    public class ZoomToTools : MonoBehaviour
    {
        public static ZoomToTools instance;
        public Camera helperCamera;
        public Button zoomBtn;
        public GameObject cameraZoomTutorial;
        private TextMeshProUGUI changeZoomText;
        private Image iconZoom;
        public Transform focusOn;
        public Transform initCameraPoint;
        public Transform xLeftPos;
        public Transform xRightPos;
        public float speedMove = 1;
        public float speedZoom = 10;
        [SerializeField] float minZoomFOV = 22f;
        [SerializeField] float maxZoomFV = 70f;
        public Sprite onZoomIn;
        public Sprite onZoomOut;
        /// <summary>
        /// Localization keys passed to LanguageManagerUI for the button label in each state.
        /// </summary>
        const string zoomOnTools = "zoomText";
        const string zoomOutOfTools = "zoomOutText";
        bool isZoom;
        bool isToolsZoom;

        [SerializeField] float initZoom;
        float zoomValue;
        [SerializeField] float duration = 1;
        Vector3 mousePos;
        VirtualInput currentHardwareInput;

        public bool IsToolsZoom
        {
            get { return isToolsZoom; }
            set { isToolsZoom = value; }
        }

        private void Awake()
        {
            instance = this;
            zoomBtn.onClick.AddListener(Zoom);
            // The button's child 0 must carry the Image and child 1 the TextMeshProUGUI label.
            changeZoomText = zoomBtn.transform.GetChild(1).GetComponent<TextMeshProUGUI>();
            iconZoom = zoomBtn.transform.GetChild(0).GetComponent<Image>();
        }
        private void Start()
        {

            // The main camera's starting field of view is captured once, so leaving the close-up
            // can tween back to it.
            initZoom = FPSManager.instance.mainCamera.fieldOfView;
            zoomValue = initZoom;
        }
        private void Update()
        {
            mousePos = Input.mousePosition;
            if (isToolsZoom)
            {
                // Both the cross-platform axes, which use the touch input method during the
                // close-up, and the hardware axes are read, so either source can pan or zoom.
                float horizotal = CrossPlatformInputManager.GetAxis("Horizontal");
                float vertical = CrossPlatformInputManager.GetAxis("Vertical");
                float Horizotal = Input.GetAxis("Horizontal");
                float Vertical = Input.GetAxis("Vertical");

                // Pans right when the mouse is held in the rightmost 5% of the screen (x above
                // 1824 on a 1920-pixel screen) or a horizontal axis is positive. This only happens
                // while the camera's x is still greater than xRightPos, and the camera moves in
                // local space by speedMove units per second.
                if ((Input.GetMouseButton(0) && mousePos.x > Screen.width * 0.95f || Horizotal > 0 || horizotal > 0)
                    && FPSManager.instance.mainCamera.transform.position.x > xRightPos.position.x)
                {
                    FPSManager.instance.mainCamera.transform.Translate(new Vector3((speedMove) * Time.deltaTime, 0, 0));
                }
                else if ((Input.GetMouseButton(0) && mousePos.x < Screen.width * 0.05f || Horizotal < 0 || horizotal < 0f)
                    && FPSManager.instance.mainCamera.transform.position.x < xLeftPos.position.x)
                {
                    // Mirror of the right pan: triggered by the leftmost 5% of the screen or a
                    // negative axis, and allowed while x is below xLeftPos.
                    FPSManager.instance.mainCamera.transform.Translate(new Vector3((-speedMove) * Time.deltaTime, 0, 0));
                }
                if (Vertical > 0 || vertical > 0)
                {
                    if (FPSManager.instance.mainCamera.fieldOfView > minZoomFOV)
                    {
                        // Each frame of positive vertical input lowers the target by speedZoom
                        // times the frame time, and both cameras tween toward it over duration.
                        // The return skips the zoom-out check for that frame.
                        zoomValue -= speedZoom * Time.deltaTime;
                        FPSManager.instance.mainCamera.DOFieldOfView(zoomValue, duration);
                        helperCamera.DOFieldOfView(zoomValue, duration);
                        return;
                    }
                }
                if (Vertical < 0 || vertical < 0)
                {
                    // Zoom-out mirror, allowed while the main camera's field of view is below
                    // maxZoomFV.
                    if (FPSManager.instance.mainCamera.fieldOfView < maxZoomFV)
                    {
                        zoomValue += speedZoom * Time.deltaTime;
                        FPSManager.instance.mainCamera.DOFieldOfView(zoomValue, duration);
                        helperCamera.DOFieldOfView(zoomValue, duration);
                    }
                }

            }
        }
        public void Zoom()
        {
            // The toggle is refused while the camera rotates, when a camera other than index 0 is
            // active, while ZoomControl is active, or while the quiz panel is shown.
            if (FPSManager.instance.cameraMove.isRotateCamera)
            {
                return;
            }

            if (FPSManager.instance.indexCamera != 0)
            {
                return;
            }

            if (ZoomControl.instance.active)
            {
                return;
            }

            if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
            {
                return;
            }


            // Entering the close-up needs the main view, but leaving it is allowed from any view
            // because isToolsZoom is then true.
            if ((!FPSManager.instance.cameraMove.IsMainView()) && (!isToolsZoom))
            {
                return;
            }
            isZoom = !isZoom;
            ZoomToTable(isZoom);

        }
        public void ZoomToTable(bool inZoom)
        {
            UIReferncePanels.instance.maskImg.SetActive(inZoom);
            // When a HelperPanel exists, EnDisButtons receives the new state and zoomBtn;
            // otherwise the helper panel button's interactable flag is set directly.
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(!inZoom, zoomBtn, true);
            }
            else
            {
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = !inZoom;
            }
            if (inZoom)
            {
                CrossPlatformInputManager.SwitchActiveInputMethod(CrossPlatformInputManager.ActiveInputMethod.Touch);
                IsToolsZoom = true;
                iconZoom.sprite = onZoomOut;
                cameraZoomTutorial.SetActive(true);
                changeZoomText.text = LanguageManagerUI.instance.GetMeaning(zoomOutOfTools);
                UIReferncePanels.instance.pointPanel.SetActive(false);
                UIReferncePanels.instance.timerThroughExp.SetActive(false);
                transform.DOMove(focusOn.position, 1, false);
                if (MobileManager.instance)
                {
                    MobileManager.instance.zoomMobileInputs.SetActive(true);
                }
            }
            else
            {
                CrossPlatformInputManager.SwitchActiveInputMethod(CrossPlatformInputManager.ActiveInputMethod.Hardware);
                // Stops any tween still moving this object toward focusOn. The main camera then
                // tweens back to initCameraPoint's position and rotation and to initZoom over one
                // second.
                transform.DOKill(false);
                IsToolsZoom = false;
                iconZoom.sprite = onZoomIn;
                changeZoomText.text = LanguageManagerUI.instance.GetMeaning(zoomOnTools);
                cameraZoomTutorial.SetActive(false);
                FPSManager.instance.mainCamera.transform.DOMove(initCameraPoint.position, 1, false);
                FPSManager.instance.mainCamera.transform.DORotate(initCameraPoint.eulerAngles, 1);
                FPSManager.instance.mainCamera.DOFieldOfView(initZoom, 1);
                UIReferncePanels.instance.pointPanel.SetActive(true);
                UIReferncePanels.instance.timerThroughExp.SetActive(true);
                // The helper camera is snapped back to the starting field of view rather than
                // tweened.
                helperCamera.fieldOfView = initZoom;
                if (MobileManager.instance)
                {
                    MobileManager.instance.zoomMobileInputs.SetActive(false);
                }
            }
        }

    }
}
