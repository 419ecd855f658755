/*
 * Switches a view between normal camera control and a zoomed mode around an object. ZoomIn turns
 * off CameraMovement, tweens objectTOMove to objectTOZoonIn and lets ZoomCamera orbit after the
 * tween. ResetZoom gives control back to CameraMovement, tweens the camera home over one second
 * and stops orbiting. SwitchButtons swaps the zoom in and zoom out buttons, and MoveUp and
 * MoveDown step the object up or down within limits.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace ZoomInOut
{
    public class ZoomInOutManager : MonoBehaviour
    {
        [SerializeField] private ZoomCamera camera;
        [SerializeField] private GameObject zoomInButton;
        [SerializeField] private GameObject zoomOutButton;
        [SerializeField] private bool showArrows;
        [SerializeField] private GameObject arrowsPanel;
        [SerializeField] private Transform objectTOMove;
        [SerializeField] private Transform objectTOZoonIn;
        [SerializeField] private Transform targetToRotateARound;
        [SerializeField] private float duration;

        [Header("movment property")]
        [Space]
        [SerializeField] private float upperYLimit = 10f;
        [SerializeField] private float bottomYLimit = 10f;
        [SerializeField] private float increaseMovment =0.1f;
        float yObjectPos;

        CameraMovement cameraMovement;

        private void Awake()
        {
            cameraMovement = camera.GetComponent<CameraMovement>();
        }

        public void ResetZoom()
        {
            cameraMovement.ResetCamera();
            
            cameraMovement.enabled = true;
            camera.ResetCameraPos(1f);
            camera.canRotate = false;

            yObjectPos = objectTOMove.transform.position.y;
        }

        public void ZoomIn()
        {
            cameraMovement.ResetCamera();
            cameraMovement.enabled = false;
            objectTOMove.DOMove(objectTOZoonIn.position, duration);
            // Orbiting is enabled 0.3 seconds after the move's duration (a duration of 1 means 1.3
            // seconds), so the camera does not orbit while the object is still travelling.
            StartCoroutine(StartControl());
        }

        public void SwitchButtons()
        {
            // The zoom in button's active state decides the direction. The arrows panel is shown
            // only when showArrows is set, but it is hidden on every switch back.
            if (zoomInButton.activeSelf)
            {
                zoomInButton.SetActive(false);
                zoomOutButton.SetActive(true);
                if (showArrows)
                {
                    arrowsPanel.SetActive(true);
                }
            }
            else
            {
                arrowsPanel.SetActive(false);
                zoomOutButton.SetActive(false);
                zoomInButton.SetActive(true);
            }
        }

        public void RotationTarget(){
            camera.setTargetRotation(targetToRotateARound);
        }

        public void MoveUp()
        {
            // The step starts from the current height, even in the middle of a tween; y 9.95 plus
            // 0.1 gives 10.05, which meets upperYLimit 10, so nothing moves.
            float pos = objectTOMove.position.y + increaseMovment;
            if( pos >= upperYLimit) return;
            objectTOMove.transform.DOMoveY(pos, 1f);
        }

        public void MoveDown()
        {
            float pos = objectTOMove.position.y - increaseMovment;
            if (pos <= bottomYLimit) return;
            objectTOMove.transform.DOMoveY(pos, 1f);
        }

        IEnumerator StartControl()
        {
            yield return new WaitForSeconds(duration + 0.3f);
            camera.canRotate = true;
        }
    }
}
