/*
 * Switches between the main, scale and bottle camera objects, and pops a camera view in and out
 * with DOTween scale tweens. ShowBottolCam moves the bottle camera to a preset position chosen by
 * the material type.
 */
using UnityEngine;
using DG.Tweening;

namespace LiquidDensity
{
    public class CameraManager : MonoBehaviour
    {
        public static CameraManager instance;
        public GameObject mainCam;
        public GameObject scaleCam;

        public GameObject bottolCam;
        public GameObject cameraView;

        public GameObject[] camPos;

        void Awake()
        {
            instance = this;
        }

        public void ShowBottolCam(MaterialType type)
        {
            // camPos is indexed by the enum's integer value, so its order must match MaterialType.
            bottolCam.transform.position = camPos[(int)type].transform.position;
            cameraView.SetActive(true);
            cameraView.transform.DOScale(Vector3.one, 0.8f).SetEase(Ease.OutBack);
        }

        public void SwitchToScaleCam()
        {
            mainCam.SetActive(false);
            scaleCam.SetActive(true);
        }

        public void SwitchToMainCam()
        {
            if (cameraView.activeInHierarchy)
            {
                // On this path the main camera comes back only after the 0.8 s shrink ends, and
                // scaleCam is left as it was.
                cameraView.transform.DOScale(Vector3.zero, 0.8f).SetEase(Ease.InBack).OnComplete(() => {
                    cameraView.SetActive(false);
                    mainCam.SetActive(true);
                });
            }
            else {
                mainCam.SetActive(true);
                scaleCam.SetActive(false);
            }
        }
    }
}
