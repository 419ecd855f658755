/*
 * Drives a microscope slide step. When a slide is fixed, it plays the slide animation, blurs and
 * focuses the views, shows the zoom panel, advances the step data and swaps the collider and
 * object sets. When the lens manager reports a break, it offers retry and returns the slide to a
 * loose, draggable state. Awake subscribes to these events and buttons, and Start fetches blur,
 * slide, fix, reposition, rotation and step components from this object. Several Inspector arrays
 * are indexed directly, so their element counts matter.
 */
using AnimationMove;
using MicroScope;
using Rotate;
using System.Collections;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace AnimalClassification
{
    public class BrokeSliceStep : MonoBehaviour
    {
        [Header(" ----- MicroScope Values ----- ")]
        public PlayAnimation playAnimation;
        public CameraMovement cameraMovement;
        public CameraFucosOnObject onObject;
        public LensMicroScopeManager scopeManager;
        public BlurImage blurMicroScopeImage;
        public DragToRotateSlop rotateSlop;
        public Button retryButton;
        public Button retryButtonEN;

        [Header(" ----- Slice Values ----- ")]
        public UnityStandardAssets.Utility.FollowTarget followTarget;
        public FixObject fixObject;
        public RepostionObject repostion;
        public RotateWhenDrag rotateWhenDrag;
        public DragGameObject drag;
        public ResetLensIndex resetLensIndex;
        /// <summary>
        /// Lens position that cameraLense moves to when the slide breaks.
        /// </summary>
        public int LensPoint;

        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders;
        public Collider[] inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;
        public GameObject zoomInOutPanel;
        public EvvitiaTemplate.CameraLenseManagerV1 cameraLense;
        public int stepIndex;
        /// <summary>
        /// ResetMicro and SwitchCards mark the instruction completed only while the current index
        /// equals this.
        /// </summary>
        public int stepCompleteIndex;

        BlurImage blurImage;
        SlideData slideData;
        SetFixValue fixValue;
        StepData stepData;
        void Start()
        {
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<SlideData>();
            fixValue = GetComponent<SetFixValue>();
            // These two lines replace the Inspector values with components found on this
            // GameObject.
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            stepData = GetComponent<StepData>();

        }
        void Awake()
        {
            // Both handlers are added to the fixed event in this order: the step work first, then
            // the lens reset.
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenEvent);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }

        public void FixSliceWork()
        {
            // Step switching stays disabled while the slide is fixed; ResetMicro and SwitchCards
            // enable it again.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            //PLAY ANIMATION
            playAnimation.Move1();

            blurMicroScopeImage.Blur();

            slideData.SetData();

            followTarget.enabled = true;

            fixValue.SetSlide();

            blurImage.Blur();

            blurImage.SetBlurValue(0.3f);

            blurImage.SetBlurValue1();

            onObject.FocusOn();

            zoomInOutPanel.SetActive(true);

            rotateWhenDrag.enabled = false;


            stepData.GoNext(stepIndex);

            SliceManager.instance.AllSliceTried();

            // After fixing, activeColliders and enabledObjects are turned on and inActiveColliders
            // and disabledObjects off; the break and reset paths undo part of this using fixed
            // indices.
            foreach (Collider c in activeColliders)
            {
                c.enabled = true;
            }

            foreach (Collider c in inActiveColliders)
            {
                c.enabled = false;
            }


            foreach (GameObject g in enabledObjects)
            {
                g.SetActive(true);
            }

            foreach (GameObject g in disabledObjects)
            {
                g.SetActive(false);
            }
        }
        public void BrokenEvent()
        {
            // Only a slide flagged broken is handled, and the flag is cleared at the end so one
            // break is processed once.
            if (!slideData.isBroken)
                return;
            if (slideData.isBroken)
            {
                // Retry: both retry buttons appear and the slide becomes free again
                // (repositionable, rotatable, draggable, unfixed, not following). The image
                // resets, panel 10 opens, the lens moves to LensPoint and focus is released.
                retryButton.gameObject.SetActive(true);
                retryButtonEN.gameObject.SetActive(true);
                rotateWhenDrag.enabled = true;
                repostion.enabled = true;
                followTarget.enabled = false;
                drag.blockDrag = false;
                fixObject.isFixed = false;
                scopeManager.ResetImage();
                UIReferncePanels.instance.ActivePanel(10, true);
                cameraLense.CameraLenseMovement(LensPoint);
                onObject.FocusOff();
                slideData.isBroken = false;
                // Only the first inactive collider is restored, while every active collider is
                // turned off.
                inActiveColliders[0].enabled = true;
                foreach (Collider c in activeColliders)
                {
                    c.enabled = false;
                }

                zoomInOutPanel.SetActive(false);
            
            }
        }
            /// <summary>
            /// Restores an unfixed slide with rotate-on-drag off; inActiveColliders needs at least
            /// two entries and scopeManager a current slide.
            /// </summary>
            public void ResetMicro()
            {
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
            repostion.enabled = true;
            followTarget.enabled = false;
            drag.blockDrag = false;
            fixObject.isFixed = false;
            rotateWhenDrag.enabled = false;
            inActiveColliders[0].enabled = true;
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            // The collider turns solid now and goes back to a trigger 0.1 s later, but only if
            // this object is active in the hierarchy; otherwise it stays solid.
            inActiveColliders[1].isTrigger = false;
            scopeManager.ResetImage();
            onObject.FocusOff();

           if(ListInstructionsManager.instance.currentIndex == stepCompleteIndex)
            {
                ListInstructionsManager.instance.Completed = true;
            }

        foreach (Collider c in activeColliders)
            {
                c.enabled = false;
            }

            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(EnabledTriggr());
            }
            zoomInOutPanel.SetActive(false);
        }
        /// <summary>
        /// Handler for both retry buttons; disabledObjects needs at least one entry and
        /// enabledObjects at least three.
        /// </summary>
        public void SwitchCards()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            disabledObjects[0].SetActive(false);
            enabledObjects[2].SetActive(true);

            inActiveColliders[0].enabled = true;

            cameraLense.SwitchToMainCam();

            if(ListInstructionsManager.instance.currentIndex == stepCompleteIndex)
            {
                ListInstructionsManager.instance.Completed = true;
            }

        }
        /// <summary>
        /// Runs after every fix to return the microscope lens state to its first lens.
        /// </summary>
        public void ResetMicroValues()
        {
            scopeManager.SwitchLens();
            rotateSlop.SetInit(3);
            rotateSlop.SetLensIndex(0);
            scopeManager.SetImageLens(0);
            resetLensIndex.SetInit();
        }
        IEnumerator EnabledTriggr()
        {
            yield return new WaitForSeconds(0.1f);
            inActiveColliders[1].isTrigger = true;
        }
    }
}
