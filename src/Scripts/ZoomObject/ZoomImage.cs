/*
 * Zooms an object to finalPos and back through two UI buttons wired in Start. ZoomIn is refused
 * under the same camera, zoom and quiz conditions as the lens view, and also while a tween runs or
 * isFocus is set. Otherwise it locks the helper buttons, shows the mask, optionally scales the
 * object and moves it, then swaps the buttons when the move ends. ZoomOut reverses these steps
 * back to the pose recorded in Start.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Template;

namespace ZoomObject{
    public class ZoomImage : MonoBehaviour
    {
        [SerializeField] private float duration = 1f;
        [SerializeField] private Button zoomIn;
        [SerializeField] private Button zoomout;
        [SerializeField] private Transform finalPos;
        [SerializeField] private Transform objectToMove;
        [SerializeField] private bool useScale;
        [SerializeField] private Vector3 sacleValue;
        [HideInInspector] public bool isFocus = false;
        Vector3 startPos, initScale, initRotate;
        bool dotweenFinished = false;


        // Start is called before the first frame update
        void Start()
        {
            // The starting scale, position and rotation are captured here, so ZoomOut returns to
            // the pose from Start rather than to any later one.
            initScale = objectToMove.transform.localScale;
            startPos = objectToMove.position;
            initRotate = objectToMove.eulerAngles;
            zoomIn.onClick.AddListener(ZoomIn);
            zoomout.onClick.AddListener(ZoomOut);
        }

        private void ZoomIn()
        {
            if (FPSManager.instance.cameraMove.isRotateCamera) return;
            if (FPSManager.instance.indexCamera != 0) return;
            if (ZoomControl.instance.active) return;
            if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy) return;
            if (DOTween.IsTweening(this) || isFocus) return;

            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(false, null, true);
            }
            else
            {
                //panel
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = false;
            }

            if (useScale)
            {
                objectToMove.DOScale(sacleValue, duration);
            }

            UIReferncePanels.instance.maskImg.SetActive(true);

            objectToMove.DOMove(finalPos.position, duration).OnComplete(() =>
            {
                // Runs after the move, turning this component's own transform to finalPos's
                // rotation over a fixed 0.7 seconds.
                transform.DORotate(finalPos.transform.rotation.eulerAngles, 0.7f);
                zoomIn.gameObject.SetActive(false);
                zoomout.gameObject.SetActive(true);
            });
        }

        private void ZoomOut()
        {

            if (HelperPanel.instance)
            {
                HelperPanel.instance.EnDisButtons(true, null, false);
            }
            else
            {
                //panel
                UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = true;
            }

            UIReferncePanels.instance.maskImg.SetActive(false);

            // Scale and rotation are restored only when useScale is set.
            if (useScale)
            {
                objectToMove.DOScale(initScale, duration);
                objectToMove.DORotate(initRotate, duration);
            }

            // The buttons swap back only after the return move finishes, so zoom in cannot be
            // pressed during the return.
            objectToMove.DOMove(startPos, duration).OnComplete(() => {
                zoomIn.gameObject.SetActive(true);
                zoomout.gameObject.SetActive(false);
            });

        }
    }
}
