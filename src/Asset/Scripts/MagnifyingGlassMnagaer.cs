/*
 * When the glass enters the collider named Fern, it stops repositioning and dragging, snaps to
 * SecondPos, shows Image, focuses the camera and shows the focus-off button. Clicking that button
 * runs ResetTool, which reverses those changes and marks a step complete.
 */
using System;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Vascular_Plants_Classification
{
    public class MagnifyingGlassMnagaer : MonoBehaviour
    {
        public Transform SecondPos;

        public string Fern;

        RepostionObject repostionObject;
        DragGameObject draggameObject;
        public Button foucsOffButton;
        public CameraFucosOnObject camFocusOnObject;
        public GameObject Image;

        void Start()
        {
            repostionObject = GetComponent<RepostionObject>();
            draggameObject = GetComponent<DragGameObject>();
            foucsOffButton.onClick.AddListener(ResetTool);
        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(Fern))
            {
                repostionObject.activeRepostion = false;
                draggameObject.blockDrag = true;
                // Snapping to SecondPos happens after dragging is blocked, so the drag system does
                // not move the glass away again.
                transform.position = SecondPos.transform.position;
                Image.SetActive(true);
                camFocusOnObject.FocusOn( 1 );
                foucsOffButton.gameObject.SetActive(true);
            }

        }
        public void ResetTool()
        {
            repostionObject.activeRepostion = true;
            draggameObject.blockDrag = false;
            foucsOffButton.gameObject.SetActive(false);
            camFocusOnObject.FocusOff();
            Image.SetActive(false);
            // Each ResetTool call completes a step; the button is hidden here and shown again only
            // on the next contact with Fern.
            StepsOrderTemplate.instance.SetStepCompleted();
        }

    }

}
