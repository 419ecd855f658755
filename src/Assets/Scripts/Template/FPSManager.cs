/*
 * Switches between the main camera, a first-person camera, a cycled set of scene cameras and
 * helper cameras. It also keeps the UI camera icon in line with the camera in use. isMainCam
 * records which of the main and first-person cameras should come back once a helper camera is
 * removed. indexCamera picks both the scene camera and its icon, so mainSceneIcons must be at
 * least as long as mainSceneCamera.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Template
{ 
    public class FPSManager : MonoBehaviour
    {
        public static FPSManager instance;
        public Camera mainCamera;
        public GameObject fpsCamera;
        public GameObject dronCamera;

        public Transform fpsPostion;
        public CameraMovement cameraMove;
        public GameObject[] mainSceneCamera;
        public GameObject[] helperCamera;
        public Sprite[] mainSceneIcons;
        public Image cameraImg;


        public bool isActiveKeyBoard;
        public int indexCamera;
        public GameObject currentCamera;
        public bool activeMagnify;


        public bool isMainCam;
        private CameraFucosOnObject fucosOnObject;
        private Vector3 initPostionFps;

        [HideInInspector]
        public Transform initMainCamTransform;


        void Awake()
        {
            instance = this;
            isActiveKeyBoard = true;
            // Uses the indexCamera value set in the Inspector, so the scene starts on that camera
            // and icon.
            ActiveCurrentCamera(indexCamera);
            fucosOnObject = mainCamera.GetComponent<CameraFucosOnObject>();
            // Stores a reference to the camera's live Transform, so it follows later moves rather
            // than keeping the start pose.
            initMainCamTransform = mainCamera.transform;
            // Vector3 is a struct, so this is a copy of the start position, later used to put the
            // first-person camera back.
            initPostionFps = fpsCamera.transform.position;
        }
        void Update()
        {

        }
        public void ActiveMainCamera()
        {
            isMainCam = true;
            mainCamera.gameObject.SetActive(true);
            fpsCamera.gameObject.SetActive(false);
            // Fixed icon slots: index 1 is the main camera and index 0 the first-person camera, so
            // mainSceneIcons needs at least two entries.
            indexCamera = 1;
            cameraImg.sprite = mainSceneIcons[indexCamera];
            currentCamera = mainCamera.gameObject;
        }
        public void ActiveFpsCamera()
        {
            isMainCam = false;
            fpsCamera.transform.position = fpsPostion.position;
             mainCamera.gameObject.SetActive(false);
            fpsCamera.gameObject.SetActive(true);
            indexCamera = 0;
            cameraImg.sprite = mainSceneIcons[indexCamera];
            fpsCamera.transform.position = fpsPostion.position;
        }

        public void SwitchCamera()
        {
            // Decides by what is active right now, so if a helper camera has turned both off, this
            // selects the main camera.
            if (mainCamera.gameObject.activeInHierarchy)
                ActiveFpsCamera();
            else
                ActiveMainCamera();
        }

        /// <summary>
        /// With active false, every camera handled here ends up off. currentCamera still points at
        /// the helper.
        /// </summary>
        public void ActiveHelperCamera(int index, bool active)
        {
            mainCamera.gameObject.SetActive(false);
            fpsCamera.gameObject.SetActive(false);
            foreach (GameObject go in helperCamera)
                go.SetActive(false);
            helperCamera[index].SetActive(active);
            currentCamera = helperCamera[index];
        }
        public void RemoveHelperCamera()
        {
            // Brings back whichever of main or first-person was chosen last through
            // ActiveMainCamera or ActiveFpsCamera.
            mainCamera.gameObject.SetActive(isMainCam);
            fpsCamera.gameObject.SetActive(! isMainCam);
            foreach (GameObject go in helperCamera)
                go.SetActive(false);
        }
        public void ActiveCurrentCamera()
        {
            foreach (GameObject go in mainSceneCamera)
                go.SetActive(false);
            indexCamera++;
            // Wraps the index around; with three cameras, index 2 becomes 3, then 3 % 3 = 0.
            indexCamera %= mainSceneCamera.Length;
            cameraImg.sprite = mainSceneIcons[indexCamera];
            // Selecting the first-person camera in the cycle returns it to its start position.
            if (mainSceneCamera[indexCamera] == fpsCamera)
                mainSceneCamera[indexCamera].transform.position = initPostionFps;
            mainSceneCamera[indexCamera].SetActive(true);
        }
        /// <summary>
        /// Does not update indexCamera, so the next parameterless cycle continues from the old
        /// index.
        /// </summary>
        public void ActiveCurrentCamera(int index)
        {
            foreach (GameObject go in mainSceneCamera)
                go.SetActive(false);
          
             cameraImg.sprite = mainSceneIcons[index];
                mainSceneCamera[index].SetActive(true);
        }

        public void SetFocusCameraOn()
        {
            fucosOnObject.FocusOn();
        }
        public void SetFocusCameraOff()
        {
            fucosOnObject.FocusOff();
        }

        public void ActiveMoveCamera(bool value)
        {
            // The reset runs before the enabled state changes, so it happens whether movement is
            // being turned on or off.
            cameraMove.ResetCamera();
            cameraMove.enabled = value;

        }
    }
}
