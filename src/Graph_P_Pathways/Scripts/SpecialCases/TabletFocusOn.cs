/*
 * Moves a tablet object into a focused pose and back with DOTween. Start records the resting
 * position and rotation. A mouse release or a direct OpenTablet call tweens the object to finalPos
 * over 0.7 seconds, shows the back button and mask, and fires TabletOpend. PutObjectBack reverses
 * each step and fires TabletClosed, with isFocus marking the focused state in between.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Template 
{
    public class TabletFocusOn : MonoBehaviour
    {
        Vector3 initPos; 
        Quaternion initRot; 
        public GameObject finalPos;
        public GameObject BackButton;

        [HideInInspector]
        public bool isFocus;

        public UnityEvent TabletOpend;
        public UnityEvent TabletClosed;

        private void Start()
        {
            // Captured once in Start, so PutObjectBack returns to the pose at scene start even if
            // the object was moved later.
            initPos = transform.position;
            initRot = transform.rotation;
        }
        private void OnMouseUp()
        {
            OpenTablet();
        }

        public void OpenTablet() 
        {
            // Opening is refused in several cases: while tools are zoomed, while the camera is
            // rotating or not on camera index 0, while zoom control is active, or while the quiz
            // panel is showing.
            if (ZoomToTools.instance.IsToolsZoom) return;
            if (FPSManager.instance.cameraMove.isRotateCamera) return;
            if (FPSManager.instance.indexCamera != 0) return;

            if (ZoomControl.instance.active) return;

            if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
                return;

            // isFocus blocks a second open while the tablet is already focused.
            if (DOTween.IsTweening(this) || isFocus) return;

            // Helper buttons are disabled while focused, through HelperPanel when one exists,
            // otherwise by making the helper panel button non-interactable.
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(false, null, true);
            }
            else
            {
                UIReferncePanels.instance.helperPanelButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }

           
            UIReferncePanels.instance.maskImg.SetActive(true);
            transform.DOMove(finalPos.transform.position, 0.7f);
            transform.DORotate(finalPos.transform.rotation.eulerAngles, 0.7f);
            isFocus = true;
            BackButton.gameObject.SetActive(true);
            TabletOpend.Invoke();
        }

        public void PutObjectBack() 
        {
            // Mirrors OpenTablet's button handling, re-enabling whichever control OpenTablet
            // disabled.
            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(true, null, false);
            }
            else
            {
                UIReferncePanels.instance.helperPanelButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            UIReferncePanels.instance.maskImg.SetActive(false);
            BackButton.gameObject.SetActive(false);
            transform.DORotate(initRot.eulerAngles, 0.7f);
            transform.DOMove(initPos, 0.7f);
            TabletClosed.Invoke();
            isFocus = false;
        }
    }
}
