/*
 * Handles the broken-slide step of the microscope. ShowButton does its work only when isReadySice
 * is set: it frees the slide for dragging again, resets the lens image, opens panel 8, moves the
 * lens camera to 0 and shows both retry buttons. Either retry button calls SwitchCards, which
 * brings back the intact slide, hides the broken one and returns to the main camera. ResetMicro
 * frees the slide in the same way but shows no buttons, and it marks the instruction complete.
 */
using UnityEngine;
using UnityEngine.UI;
using MicroScope;
using Template;
using AnimationMove;
using UnityStandardAssets.Utility;

namespace CharacteristicsOfProtists
{
    public class BrokenSliceStep : MonoBehaviour
    {
        public Button retryButton;
        public Button retryButtonEN;
        public GameObject slid, slidMain, brokenSlid, resetCard, arrow;
        public RepostionObject repostion;
        public FixObject fix;
        public DragGameObject drag;
        public FollowTarget followTarget;
        public BoxCollider boxCollider;
        public SlideData slideData;
        public PlayAnimation removeSlide;
        /// <summary>
        /// ShowButton does nothing unless this is true.
        /// </summary>
        public bool isReadySice;

        public Collider[] swichers;
        /// <summary>
        /// Listeners and the same-object components are wired in Awake, so RepostionObject,
        /// FixObject and SlideData must sit on this GameObject.
        /// </summary>
        void Awake()
        {
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
            repostion = GetComponent<RepostionObject>();
            fix = GetComponent<FixObject>();
            slideData = GetComponent<SlideData>();
        }

        public void ShowButton()
        {
            if (isReadySice)
            {
                FPSManager.instance.SetFocusCameraOff();
                retryButton.gameObject.SetActive(true);
                retryButtonEN.gameObject.SetActive(true);
                repostion.enabled = true;
                // Each collider in swichers is turned off while the slide is being freed.
                foreach (Collider item in swichers)
                {
                    item.enabled = false; ;

                }
                followTarget.enabled = false;
                // Unblocking the drag, clearing the fix and enabling the box collider together let
                // the slide be picked up and moved again.
                drag.blockDrag = false;
                fix.isFixed = false;
                boxCollider.enabled = true;
                // The current slide's collider stays off until SwitchCards turns it back on.
                LensMicroScopeManager.instance.cuurentSlide.GetComponent<Collider>().enabled = false;
                LensMicroScopeManager.instance.ResetImage();
                UIReferncePanels.instance.ActivePanel(8, true);
                CameraLens.instance.CameraLenseMovement(0);

                // Clears the broken flag so the slide data no longer reports a broken slide.
                slideData.isBroken = false;
                resetCard.SetActive(false);

            }
        }

        public void ResetMicro()
        {
            FPSManager.instance.SetFocusCameraOff();
            ListInstructionsManager.instance.SetComplete();
            repostion.enabled = true;
            followTarget.enabled = false;
            drag.blockDrag = false;
            fix.isFixed = false;
            boxCollider.enabled = true;
            foreach (Collider item in swichers)
            {
                item.enabled = false; ;

            }
            LensMicroScopeManager.instance.ResetImage();
            resetCard.SetActive(false);
        }

        public void SwitchCards()
        {
            slid.SetActive(true);
            // Re-enables the collider that ShowButton turned off, so the current slide can be
            // interacted with again.
            LensMicroScopeManager.instance.cuurentSlide.GetComponent<Collider>().enabled = true;
            brokenSlid.SetActive(false);
            boxCollider.enabled = true;
            CameraLens.instance.SwitchToMainCam();
            ListInstructionsManager.instance.SetComplete();
        }
    }
}
