/*
 * Opens a picture-in-picture lens view. CameraLenseMovement turns on the second camera of the
 * chosen LensSetting, moves and then rotates it to camPos, and scales cameraView up.
 * SwitchToMainCam scales the view down and turns mainCam on. Both lock or unlock the helper
 * buttons, through HelperPanel when it is present or through the helper panel button otherwise,
 * except while ZoomToTools reports a tools zoom. The last instance to run Awake is kept in
 * instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Template;

namespace EvvitiaTemplate
{
    [Serializable]
    public class LensSetting
    {
        public Camera seconedCamera;
        public Transform camPos;
    }

    public class CameraLenseManagerV1 : MonoBehaviour
    {
        public static CameraLenseManagerV1 instance;

        public GameObject mainCam, cameraView;
        public LensSetting[] lensSetting;
        public int currentIndex = 0;
        public bool blockUI = true;

        [SerializeField] float durationMove = 1f;
        public float durationOpenClose = 2f;
      

        private void Awake()
        {
           instance = this;
        }

        public void CameraLenseMovement(int camSettngIndex)
        {
            // Opening is refused while the FPS camera is rotating, when the camera index is not 0,
            // while ZoomControl is active, and while the quiz panel is shown.
            if (FPSManager.instance.cameraMove.isRotateCamera) return;
            if (FPSManager.instance.indexCamera != 0) return;
            if (ZoomControl.instance.active) return;
            if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy) return;

            if (blockUI)
            {
                if(!ZoomToTools.instance || !ZoomToTools.instance.IsToolsZoom)
                {
                    if (HelperPanel.instance)
                    {
                        HelperPanel.instance.EnDisButtons(false, null, true);
                    }
                    else
                    {
                        //panel
                        UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = false;
                    }
                }
            }

            // Stops any open or close scale tween still running, without completing it, so the new
            // tween starts from the current scale.
            DOTween.Kill(cameraView.transform, false);

            lensSetting[camSettngIndex].seconedCamera.gameObject.SetActive(true);

            // Append puts the rotation after the move, so the camera settles after twice
            // durationMove.
            DOTween.Sequence(lensSetting[camSettngIndex].seconedCamera.transform.DOMove(lensSetting[camSettngIndex].camPos.position, durationMove)).
                Append(lensSetting[camSettngIndex].seconedCamera.transform.DORotateQuaternion(lensSetting[camSettngIndex].camPos.rotation, durationMove));

            cameraView.SetActive(true);
            cameraView.transform.DOScale(Vector3.one, durationOpenClose).SetEase(Ease.OutBack);
            currentIndex = camSettngIndex;
        }

        public void SwitchToMainCam()
        {
            if (!ZoomToTools.instance || !ZoomToTools.instance.IsToolsZoom)
            {
                if(HelperPanel.instance)
                {
                    HelperPanel.instance.EnDisButtons(true, null, false);
                }
                else
                {
                    //panel
                    UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = true;
                }

                
            }

            UIReferncePanels.instance.maskImg.SetActive(false);
            DOTween.Kill(cameraView.transform, false);

            if (cameraView.activeInHierarchy)
            {
                // The view is hidden and mainCam turned on only when the shrink finishes; a view
                // that is already hidden skips the tween and shows mainCam at once.
                cameraView.transform.DOScale(Vector3.zero, durationOpenClose).SetEase(Ease.InBack).OnComplete(() =>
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

        /// <summary>
        /// Context menu entries for trying open and close from the inspector, using currentIndex.
        /// </summary>
        [ContextMenu("Open")]
        public void Test1()
        {
            CameraLenseMovement(currentIndex);
        }

        [ContextMenu("Close")]

        public void Test2()
        {
            SwitchToMainCam();
        }

    }
}
