using UnityEngine;
using DG.Tweening;

namespace DetectingOfProtein
{
    //this script in manager camera system
    public class CameraManager : MonoBehaviour
    {
        public static CameraManager instance;
        public GameObject mainCam;
        public GameObject beakerCam;
        public GameObject cameraView;

        public GameObject[] camPos;//array for positaion

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Show cameras of beaker
        /// </summary>
        public void ShowBeakerCam()
        {
            // Always uses the first camPos entry, so camPos must not be empty.
            beakerCam.transform.position = camPos[0].transform.position;//index of position
            cameraView.SetActive(true);
            // OutBack overshoots slightly, then settles at scale 1 after 0.8 s; SwitchToMainCam
            // shrinks it back to zero.
            cameraView.transform.DOScale(Vector3.one, 0.8f).SetEase(Ease.OutBack);//show beaker camcerapanel
        }

        /// <summary>
        /// hide camera view panel, and show main camera
        /// </summary>
        public void SwitchToMainCam()
        {
            if (cameraView.activeInHierarchy)
            {
                // The panel is hidden and the main camera enabled only after the 0.8 s shrink
                // completes.
                cameraView.transform.DOScale(Vector3.zero, 0.8f).SetEase(Ease.InBack).OnComplete(() =>
                {
                   cameraView.SetActive(false);//hide camera
                    mainCam.SetActive(true);//open main camera
                });
            }
            else
            {
                // If the panel is already hidden, the main camera is enabled at once.
                mainCam.SetActive(true);
            }
           
            
        }

        
    }
}
