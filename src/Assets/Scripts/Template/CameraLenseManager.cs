using DG.Tweening;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// The lens view: a second camera shown in a small view over the main one while an effect is watched
    /// closely, and the way back to the main camera.
    /// </summary>
    public class CameraLenseManager : MonoBehaviour
    {
        public static CameraLenseManager instance;

        public GameObject mainCam;
        public Camera seconedCamera;
        public GameObject cameraView;
        public float durationOpenClose = 0.8f;

        void Awake()
        {
            instance = this;
        }

        public void ShowSeconedCam()
        {
            DOTween.Kill(cameraView.transform);
            seconedCamera.gameObject.SetActive(true);
            cameraView.SetActive(true);
            cameraView.transform.DOScale(Vector3.one, durationOpenClose).SetEase(Ease.OutBack);
        }

        public void SwitchToMainCam()
        {
            DOTween.Kill(cameraView.transform);
            if (cameraView.activeInHierarchy)
            {
                cameraView.transform.DOScale(Vector3.zero, durationOpenClose).SetEase(Ease.InBack)
                    .OnComplete(() =>
                    {
                        cameraView.SetActive(false);
                        seconedCamera.gameObject.SetActive(false);
                        mainCam.SetActive(true);
                    });
            }
            else
            {
                mainCam.SetActive(true);
            }
        }
    }
}
