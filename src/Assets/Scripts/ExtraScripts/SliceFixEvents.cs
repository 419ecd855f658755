/*
 * Connects slice fixing on a microscope to camera, blur, collider and UI changes. Awake subscribes
 * FixSliceWork and then ResetMicroValues to the fix event, BrokenSliceEvent to the scope's broken
 * event, and SwitchCards to both retry buttons. FixSliceWork puts the slide under the lens and
 * completes the step. BrokenSliceEvent and ResetMicro undo that state, and SwitchCards returns to
 * the main camera. The handlers use components fetched in Start, which Unity runs after Awake.
 */
using CalculateWeight;
using DG.Tweening;
using MicroScope;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace YeastGrowth_DORDEREN_16
{
    public class SliceFixEvents : MonoBehaviour
    {
        [Header(" ----- MicroScope Values ----- ")]
        public AnimationMove.PlayAnimation playAnimation;
        public MicroScope.LensMicroScopeManager scopeManager;
        public CameraMovement cameraMovement;
        public BlurImage blurMicroScopeImage;
        public CameraFucosOnObject onObject;
        public Rotate.DragToRotateSlop rotateSlop;
        public Button retryButton;
        public Button retryButtonEN;

        [Header(" ----- Slice Values ----- ")]
        public UnityStandardAssets.Utility.FollowTarget followTarget;
        public FixObject fixObject;
        public RepostionObject repostion;
        public DragGameObject drag;
        public ResetLensIndex resetLensIndex;
        public int LensPoint;

        [Header("----- Sharing Values -----")]
        public float blurValue = 0.3f;
        public Collider[] activeColliders;
        public Collider[] inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;
        public GameObject zoomInOutPanel;
        public EvvitiaTemplate.CameraLenseManagerV1 cameraLense;
        public int stepIndex;

        private BlurImage blurImage; 
        private SlideData slideData;
        private SetFixValue fixValue;
        private StepCompleted stepCompleted;

        /// <summary>
        /// repostion is overwritten with this object's RepostionObject, replacing any inspector
        /// value.
        /// </summary>
        private void Start()
        {
            blurImage = this.GetComponent<BlurImage>();
            slideData = this.GetComponent<SlideData>();
            fixValue = this.GetComponent<SetFixValue>();
            repostion = this.GetComponent<RepostionObject>();
            stepCompleted = this.GetComponent<StepCompleted>();
        }
        private void Awake()
        {
            // Listeners run in the order added, so the slide is set up before the lens values are
            // reset.
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSliceEvent);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
           
        }

        /// <summary>
        /// Step switching is disabled first. The slide then follows its target, both blurs are
        /// applied with blurValue as the local one, the camera focuses on target 1, and the step is
        /// reported through StepCompleted. Finally the collider and object lists are flipped.
        /// </summary>
        public void FixSliceWork()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
            playAnimation.Move1();
            blurMicroScopeImage.Blur();
            slideData.SetData();
            followTarget.enabled = true;
            fixValue.SetSlide();
            blurImage.Blur();
            blurImage.SetBlurValue(blurValue);
            onObject.FocusOn(1);
            zoomInOutPanel.SetActive(true);
            stepCompleted.GoNext();
            foreach (var item in activeColliders)
            {
                item.enabled = true;
            }
            foreach (var item in inActiveColliders)
            {
                item.enabled = false;
            }
            foreach (var item in enabledObjects)
            {
                item.SetActive(true);
            }
            foreach (var item in disabledObjects)
            {
                item.SetActive(false);
            }
        }
        public void BrokenSliceEvent()
        {
            // The flag check makes the broken event do nothing unless SlideData marks the slide
            // broken.
            if (!slideData.isBroken) return;

            if (slideData.isBroken)
            {
                retryButton.gameObject.SetActive(true);
                retryButtonEN.gameObject.SetActive(true);
                repostion.enabled = true;
                followTarget.enabled = false;
                drag.blockDrag = false;
                fixObject.isFixed = false; 
                scopeManager.ResetImage();
                // Panel index 10 is activated in UIReferncePanels, and the camera moves to lens
                // point LensPoint.
                UIReferncePanels.instance.ActivePanel(10, true);
                cameraLense.CameraLenseMovement(LensPoint);
                onObject.FocusOff();
                // Clearing isBroken means a repeated broken event does nothing until the slide is
                // marked broken again.
                slideData.isBroken = false;
                // This needs inActiveColliders to have at least one entry.
                inActiveColliders[0].enabled = true;
                zoomInOutPanel.SetActive(false);
                foreach (var item in activeColliders)
                {
                    item.enabled = false;
                }
            }
        }
        /// <summary>
        /// Acts only while the current instruction is stepIndex. It re-enables step switching,
        /// repositions tools, frees the slide for dragging, turns off the focus and zoom panel, and
        /// marks the instruction completed.
        /// </summary>
        public void ResetMicro()
        {
            if(ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
                if (EventsManager.instance)
                {
                    EventsManager.instance.RepostionTools();
                }
                repostion.enabled = true;
                followTarget.enabled = false;
                drag.blockDrag = false;
                fixObject.isFixed = false;
                scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
                // This needs at least two inActiveColliders. Entry 1 is solid here, and
                // EnabledTriggr turns it back into a trigger 0.1 s later.
                inActiveColliders[1].isTrigger = false;
                scopeManager.ResetImage();
                onObject.FocusOff();
                foreach (var item in activeColliders)
                {
                    item.enabled = false;
                }
                StartCoroutine(EnabledTriggr());
                zoomInOutPanel.SetActive(false);
                ListInstructionsManager.instance.Completed = true;
            }
        }

        /// <summary>
        /// This assumes disabledObjects has at least one entry and enabledObjects at least three.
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
            ListInstructionsManager.instance.Completed = true;
        }
        /// <summary>
        /// Called after each fix, this sets the slope back to 3 and the lens and scope image to
        /// index 0.
        /// </summary>
        public void ResetMicroValues()
        {
            scopeManager.SwitchLens();
            rotateSlop.SetInit(3);
            rotateSlop.SetLensIndex(0);
            scopeManager.SetImageLens(0);
            resetLensIndex.SetInit();
        }
        private IEnumerator EnabledTriggr()
        {
            yield return new WaitForSeconds(0.1f);
            inActiveColliders[0].enabled = true;
            inActiveColliders[1].isTrigger = true;
        }
    }
}
