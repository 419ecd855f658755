/*
 * Takes a microscope slide through being fixed, being broken and being reset. When fixObject
 * raises objectFixedEvent, FixSliceWork runs first: it locks step switching, blurs and fills the
 * images, makes the camera follow and focus on the slide, shows the zoom panel, reports stepIndex
 * and flips the configured colliders and objects. ResetMicroValues then resets the lens state.
 * When scopeManager raises broken, BrokenSlice undoes part of that setup, but only if
 * slideData.isBroken is set, and shows the retry buttons; those buttons call SwitchCards.
 * ResetMicro is called per step by ResetButton: it restores dragging and, after one second,
 * re-arms inActiveColliders[1] as a trigger.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace Bacteria_310
{
    public class BrokenSliceEvent : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// Passed nowhere else; FixSliceWork calls its Move1 as the first visible action after
        /// locking step switching.
        /// </summary>
        [Header(" ----- MicroScope Values ----- ")]
        public AnimationMove.PlayAnimation playAnimation;

        #region Imports
        public Template.CameraMovement cameraMovement;
        public Template.CameraFucosOnObject onObject;
        public MicroScope.LensMicroScopeManager scopeManager;
        public BlurImage blurMicroScopeImage;
        public Rotate.DragToRotateSlop rotateSlop;
        public Button retryButton, retryButtonEN;


        #endregion

        #region Fields
        [Header(" ----- Slice Values ----- ")]
        public UnityStandardAssets.Utility.FollowTarget followTarget;
        public Template.FixObject fixObject;
        public Template.RepostionObject repostion;
        public Template.RotateWhenDrag rotateWhenDrag;
        public Template.DragGameObject drag;
        public MicroScope.ResetLensIndex resetLensIndex;
        public int LensPoint;
        #endregion

        #region Private Fields 

        BlurImage blurImage;
        MicroScope.SlideData slideData;
        MicroScope.SetFixValue fixValue;

        #endregion

        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders;
        /// <summary>
        /// Disabled by FixSliceWork. Element 0 is re-enabled by BrokenSlice, SwitchCards and
        /// EnabledTriggr, and element 1 by ResetMicro, so the array needs at least two entries.
        /// </summary>
        public Collider[] inActiveColliders;
        /// <summary>
        /// SwitchCards reads element 2, so the array needs at least three entries before that is
        /// called.
        /// </summary>
        public GameObject[] enabledObjects;
        /// <summary>
        /// SwitchCards reads element 0.
        /// </summary>
        public GameObject[] disabledObjects;
        /// <summary>
        /// Applied to this object's own BlurImage right after its Blur() call in FixSliceWork;
        /// defaults to 0.3.
        /// </summary>
        public float blurValue = 0.3f;
        public GameObject zoomInOutPanel;
        public EvvitiaTemplate.CameraLenseManagerV1 cameraLense;
        /// <summary>
        /// stepIndex is reported through GoNextEvent when the slide is fixed. checkStepIndex must
        /// equal ListInstructionsManager's currentIndex for ResetMicro to do anything.
        /// </summary>
        public int stepIndex, checkStepIndex;

        GoNextEvent stepCompleted;

        #endregion

        #region UnityCallback 
        void Start()
        {
            // slideData, fixValue, blurImage and stepCompleted are cached only here, while Awake
            // already subscribes handlers that use them, so the fix and broken events must not
            // fire before this Start has run.
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<MicroScope.SlideData>();
            fixValue = GetComponent<MicroScope.SetFixValue>();
            // Overwrites any inspector value of repostion and rotateWhenDrag with the components
            // on this same GameObject.
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            stepCompleted = GetComponent<GoNextEvent>();
        }
        void Awake()
        {
            // The two handlers are added in this order, so on each fix the lens values are reset
            // after FixSliceWork has finished its setup.
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSlice);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }
        #endregion

        #region Callback 

        public void FixSliceWork()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }

            playAnimation.Move1();

            /// Blur Image To Make Clear With Step 2 
            blurMicroScopeImage.Blur();

            /// Set Value To The Text And Image 
            slideData.SetData();

            /// Start Follow slide With camera 
            followTarget.enabled = true;

            /// Set Slide fix Values 
            fixValue.SetSlide();

            /// Blur The Image 
            blurImage.Blur();
            blurImage.SetBlurValue(blurValue);

            /// Focus On The Slide 
            onObject.FocusOn();

            /// Activete Zoom Buttons 
            zoomInOutPanel.SetActive(true);

            /// Disable Rotate With Drag
            rotateWhenDrag.enabled = false;

            // Goes through GoNextEvent to StepsOrderManager.instance.SetStepCompleted with this
            // component's stepIndex.
            stepCompleted.GoNext(stepIndex);

            foreach (Collider c in activeColliders)
            {
                c.enabled = true;
            }
            foreach (Collider c in inActiveColliders)
            {
                c.enabled = false;
            }

            foreach (GameObject item in enabledObjects)
            {
                item.SetActive(true);
            }
            foreach (GameObject item in disabledObjects)
            {
                item.SetActive(false);
            }
        }
        public void BrokenSlice()
        {
            // The broken event is ignored unless the slide data marks the slide as broken; the
            // flag is cleared further down, so each break is handled once.
            if (!slideData.isBroken)
                return;

            if (slideData.isBroken)
            {
                /// Enable Arrow With R To Retry 
                retryButton.gameObject.SetActive(true);
                retryButtonEN.gameObject.SetActive(true);

                /// enable BrokenSlice
                rotateWhenDrag.enabled = true;

                /// Start Translate With Drag System 
                repostion.enabled = true;

                /// Disable Follow Slide System 
                followTarget.enabled = false;

                /// Disable Drag System
                drag.blockDrag = false;

                /// Make It unFix 
                fixObject.isFixed = false;

                /// Rest Image To Avoid freezing
                scopeManager.ResetImage();

                /// Active Message To Rotate The Slide 
                UIReferncePanels.instance.ActivePanel(10, true);

                /// Focus On 

                cameraLense.CameraLenseMovement(LensPoint);
                // The lens camera is moved to LensPoint and the object focus is dropped, so the
                // view leaves the slide while it is repositioned by drag.
                onObject.FocusOff();

                // Cleared so a later broken event without a new break returns early at the guard
                // above.
                slideData.isBroken = false;

                inActiveColliders[0].enabled = true;

                foreach (Collider c in activeColliders)
                {
                    c.enabled = false;
                }
                zoomInOutPanel.SetActive(false);
            }
        }
        public void ResetMicro()
        {
            // ResetButton calls ResetMicro on every BrokenSliceEvent it holds, so only the
            // component whose checkStepIndex matches the current instruction responds.
            if (ListInstructionsManager.instance.currentIndex == checkStepIndex)
            {
                /// disable True Zoom Buttons 
                zoomInOutPanel.SetActive(false);

                /// Enable Change Tool Lessons
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }

                /// Disable Follow The Target 
                followTarget.enabled = false;

                /// Reposition Tools 
                if (EventsManager.instance)
                {
                    EventsManager.instance.RepostionTools();

                }

                /// enable Reposition With Drag 
                repostion.enabled = true;


                /// unfixed The Tool 
                fixObject.isFixed = false;

                /// Unlock Drag System
                drag.blockDrag = false;

                /// Disable rotateWhenDrag 
                rotateWhenDrag.enabled = false;

                /// Allow To Enter Again To The Microscope
                inActiveColliders[1].enabled = true;
                // The entry collider is made solid now and turned back into a trigger by
                // EnabledTriggr one second later, so the slide cannot re-enter the microscope at
                // once.
                inActiveColliders[1].isTrigger = false;

                /// Reset Image 
                scopeManager.ResetImage();

                /// Focus Off Microscope 
                onObject.FocusOff();

                /// Step Completed 
                ListInstructionsManager.instance.Completed = true;

                /// Disable Colider 
                foreach (Collider c in activeColliders)
                {
                    c.enabled = false;
                }

                StartCoroutine(EnabledTriggr());
            }
        }
        /// <summary>
        /// Called by either retry button. It needs scopeManager.cuurentSlide to carry a Collider,
        /// and it marks the current instruction complete without checking the step index.
        /// </summary>
        public void SwitchCards()
        {
            // Enable Switch 
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }

            /// Enable Current Slide 
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;

            /// Disable Zoom Buttons 
            disabledObjects[0].SetActive(false);

            /// Active To Reset 
            enabledObjects[2].SetActive(true);

            /// Active Collider 
            inActiveColliders[0].enabled = true;

            /// cameraLense
            cameraLense.SwitchToMainCam();

            /// Active Complete 
            ListInstructionsManager.instance.Completed = true;
        }
        /// <summary>
        /// Runs after FixSliceWork on every fix; each call below resets one part of the lens state
        /// so that each fix starts from the same lens.
        /// </summary>
        public void ResetMicroValues()
        {
            /// Reset To 0.4 x
            scopeManager.SwitchLens();

            /// Set init values for the Rotate 
            rotateSlop.SetInit(3);

            /// Set Index to 0
            rotateSlop.SetLensIndex(0);

            /// Set image To Lens Index
            scopeManager.SetImageLens(0);

            /// Reset Index To 2 
            resetLensIndex.SetInit();
        }

        #endregion

        #region System Callback 
        /// <summary>
        /// Started only by ResetMicro; WaitForSeconds uses scaled time, so a time scale of zero
        /// holds the collider changes back.
        /// </summary>
        IEnumerator EnabledTriggr()
        {
            yield return new WaitForSeconds(1);
            // Element 0 comes back together with element 1 returning to trigger mode, which
            // completes the re-arm begun in ResetMicro.
            inActiveColliders[0].enabled = true;
            inActiveColliders[1].isTrigger = true;
        }
        #endregion
    }

}
