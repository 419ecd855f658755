/*
 * Coordinates a microscope slide's life cycle. When the slide is fixed in place, it focuses the
 * camera, blurs the images, advances the step and swaps collider and object states. When the lens
 * manager reports the slide broken, it shows retry buttons and returns the slide to a draggable
 * state. ResetMicro and SwitchCards re-enable step switching and mark the current instruction
 * completed. Awake wires the handlers, but they use components that Start fetches.
 */
using System.Collections;
using System.Collections.Generic;
using MicroScope;
using Rotate;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace StomataLeaf
{
    public class BrokenSlice : MonoBehaviour
    {
        public Button[] switcherButtons;
        [Header(" ----- MicroScope Values ----- ")]
        public AnimationMove.PlayAnimation playAnimation;
        public Template.CameraMovement cameraMovement;
        public Template.CameraFucosOnObject onObject;
        public LensMicroScopeManager scopeManager;

        public BlurImage blurMicroScopeImage;
        public DragToRotateSlop rotateSlop;

        public Button retryButton;
        public Button retryButtonEN;

        [Header(" ----- Slice Values ----- ")]
        public FollowTarget followTarget;
        public Template.FixObject fixObject;
        public Template.RepostionObject repostion;
        public Template.RotateWhenDrag rotateWhenDrag;
        
        public Template.DragGameObject drag;
        public ResetLensIndex resetLensIndex;

        public int LensPoint;

        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders;
        public Collider[] inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;
        public GameObject zoomInOutPanel;
        public EvvitiaTemplate.CameraLenseManagerV1 cameraLense;

        public int stepIndex;
        public int stepIndexChecker;

        BlurImage blurImage;
        SlideData slideData;
        SetFixValue fixValue;
        StepData stepCompleted;
        /// <summary>
        /// Start replaces the inspector references repostion and rotateWhenDrag with the components
        /// on this GameObject. The handlers wired in Awake use these fields, so they assume no
        /// event fires before Start.
        /// </summary>
        private void Start()
        {
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<SlideData>();
            fixValue = GetComponent<SetFixValue>();
            repostion = GetComponent<Template.RepostionObject>();
            rotateWhenDrag = GetComponent<Template.RotateWhenDrag>();
            stepCompleted = GetComponent<StepData>();
        }

        private void Awake()
        {
            // FixSliceWork is registered on the fixed event before ResetMicroValues.
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSliceEvent);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }

        /// <summary>
        /// Runs when the slide is fixed. It turns off drag-rotation, lets the slide follow its
        /// target and reports stepIndex to StepData. It calls the events manager only when an
        /// instance exists.
        /// </summary>
        public void FixSliceWork()
        {
            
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
            stepCompleted.GoNext(stepIndex);
            
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.DisableSwitchStepsOrder1();
            }

            foreach (var col in activeColliders)
            {
                col.enabled = true;
            }
            foreach (var col in inActiveColliders)
            {
                col.enabled = false;
            }
            // Objects are enabled before others are disabled, so an object listed in both arrays
            // ends inactive. Colliders listed in both arrays likewise end disabled.
            foreach (var o in enabledObjects)
            {
                o.SetActive(true);
            }
            foreach (var o in disabledObjects)
            {
                o.SetActive(false);
            }
        }

        /// <summary>
        /// Handles the lens manager's broken event and does nothing unless SlideData flags the
        /// slide as broken.
        /// </summary>
        public void BrokenSliceEvent()
        {
            if (!slideData.isBroken)
                return;
            if (slideData.isBroken)
            {
                retryButton.gameObject.SetActive(true);
                retryButtonEN.gameObject.SetActive(true);
                rotateWhenDrag.enabled = true;
                repostion.enabled = true;
                followTarget.enabled = false;
                drag.blockDrag = false;
                fixObject.isFixed = false;
                scopeManager.ResetImage();
                // Opens panel index 10 through the shared panel registry, along with the retry
                // buttons.
                Template.UIReferncePanels.instance.ActivePanel(10, true);

                cameraLense.CameraLenseMovement(LensPoint);

                onObject.FocusOff();
                // Because the flag is cleared here, repeated broken events are ignored until
                // something sets it again.
                slideData.isBroken = false;

                // inActiveColliders must have at least one entry. Only the first is re-enabled,
                // and the others keep the state FixSliceWork gave them.
                inActiveColliders[0].enabled = true;
                foreach (var col in activeColliders)
                {
                    col.enabled = false;
                }
                zoomInOutPanel.SetActive(false);
            }
        }

        /// <summary>
        /// Acts only when the instruction list's current index equals stepIndexChecker. Otherwise
        /// the call does nothing.
        /// </summary>
        public void ResetMicro()
        {
            if (Template.ListInstructionsManager.instance.currentIndex ==
                stepIndexChecker)
            {
                zoomInOutPanel.SetActive(false);
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.EnableSwitchStepsOrder1();
                }
                repostion.enabled = true;
                followTarget.enabled = false;
                drag.blockDrag = false;

                rotateWhenDrag.enabled = false;

                // Needs at least two inactive colliders. The second is made solid here, and
                // EnabledTriggr switches it back to a trigger.
                inActiveColliders[0].enabled = true;
                inActiveColliders[1].enabled = true;
                inActiveColliders[1].isTrigger = false;
                scopeManager.ResetImage();
                onObject.FocusOff();
                Template.ListInstructionsManager.instance.Completed = true;
                
                foreach (var col in activeColliders)
                {
                    col.enabled = false;
                }

                foreach (var button in switcherButtons)
                {
                    button.interactable = true;
                }
                StartCoroutine(EnabledTriggr());
            }
        }

        /// <summary>
        /// Both retry buttons call this. It needs index 0 in disabledObjects, index 2 in
        /// enabledObjects, and a Collider on the lens manager's current slide.
        /// </summary>
        public void SwitchCards()
        {
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.EnableSwitchStepsOrder1();
            }
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            disabledObjects[0].SetActive(false);
            enabledObjects[2].SetActive(true);
            inActiveColliders[0].enabled = true;
            cameraLense.SwitchToMainCam();
            Template.ListInstructionsManager.instance.Completed = true;
            foreach (var button in switcherButtons)
            {
                button.interactable = true;
            }
        }

        /// <summary>
        /// Resets the lens state to index 0 on the rotator, the image lens and ResetLensIndex, with
        /// the rotator initialised to 3.
        /// </summary>
        public void ResetMicroValues()
        {
            scopeManager.SwitchLens();
            rotateSlop.SetInit(3);
            rotateSlop.SetLensIndex(0);
            scopeManager.SetImageLens(0);
            resetLensIndex.SetInit();
        }

        /// <summary>
        /// After 0.2 seconds, makes the second inactive collider a trigger again and unfixes the
        /// slide. Until then, that collider stays solid.
        /// </summary>
        IEnumerator EnabledTriggr()
        {
            yield return new WaitForSeconds(0.2f);
            inActiveColliders[1].isTrigger = true;
            fixObject.isFixed = false;
        }
    }
}
