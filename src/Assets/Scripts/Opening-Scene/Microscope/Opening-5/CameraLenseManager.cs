/*
 * Animates a secondary lens camera and shows or hides its view panel. CameraLenseMovement moves
 * the second camera to one of the camPos poses and pops cameraView open. SwitchToMainCam shrinks
 * that view away and then turns mainCam back on. The last Awake call stores itself in the static
 * instance, so only one manager per scene can be reached that way.
 */
using DG.Tweening;
using UnityEngine;

namespace Symbiosis
{
    public class CameraLenseManager : MonoBehaviour
    {
        public static CameraLenseManager instance;

        [SerializeField] float durationMove = 1f;
        public GameObject mainCam;
        public Camera seconedCamera;
        public GameObject cameraView;
        public Transform[] camPos;
        void Awake()
        {
            instance = this;
        }
        public void CameraLenseMovement(int camPosIndex)
        {
            // Killing tweens on the view first stops a shrink that SwitchToMainCam may have
            // started. Otherwise its OnComplete could hide the view after this call opens it.
            // camPosIndex must be a valid index into camPos.
            DOTween.Kill(cameraView.transform);
            DOTween.Sequence(seconedCamera.transform.DOMove(camPos[camPosIndex].position, durationMove))
                       .Append(seconedCamera.transform.DORotateQuaternion(camPos[camPosIndex].rotation, durationMove));
            cameraView.SetActive(true);
            cameraView.transform.DOScale(Vector3.one, 0.8f).SetEase(Ease.OutBack);
        }
        public void SwitchToMainCam()
        {
            if (cameraView.activeInHierarchy)
            {
                cameraView.transform.DOScale(Vector3.zero, 0.8f).SetEase(Ease.InBack)
                    .OnComplete(() =>
                    {
                        cameraView.SetActive(false);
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
