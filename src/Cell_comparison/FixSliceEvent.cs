/*
 * Drives a microscope slide activity through three entry points. When fixObject raises its fixed
 * event, FixSliceWork and then ResetMicroValues run: they animate, blur, focus the camera,
 * complete the step, swap the live colliders and objects, and reset the lens. When scopeManager
 * reports a break, BrokenSliceEvent returns the slide to a loose, draggable state and shows the
 * retry buttons, which call SwitchCards. ResetMicro undoes a fix and uses a one-second coroutine
 * to restore the trigger colliders. These paths share the collider and object arrays and reach
 * some entries by fixed index, so the inspector order matters.
 */
using AnimationMove;
using MicroScope;
using EvvitiaTemplate;
using Rotate;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace Cell_comparison
{
    public class FixSliceEvent : MonoBehaviour
    {
        [Header(" ----- MicroScope Values ----- ")]
        public PlayAnimation playAnimation;
        public CameraMovement cameraMovement;
        public CameraFucosOnObject onObject;
        public LensMicroScopeManager scopeManager;
        public BlurImage blurMicroScopeImage;
        public DragToRotateSlop rotateSlop;
        public ResetLensIndex resetLensIndex;
        public Button retryButton;
        public Button retryButtonEN;

        [Header(" ----- Slice Values ----- ")]
        public FollowTarget followTarget;
        public FixObject fixObject;
        public RepostionObject repostion;
        public RotateWhenDrag rotateWhenDrag;
        public DragGameObject drag;
        public int LensPoint;

        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders;
        public Collider[] inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;
        public GameObject zoomInOutPanel;
        public CameraLenseManagerV1 cameraLense;
        public int stepIndex = 0;
        public float blurValue = 0.3f;
        public TMP_InputField inputField;
        public TMP_InputField inputFieldStepEight;
        public TMP_InputField inputFieldEN;
        public TMP_InputField inputFieldStepEightEN;

        BlurImage blurImage;
        SlideData slideData;
        SetFixValue fixValue;
        StepData stepCompleted;

        /// <summary>
        /// Runs after Awake, so the listeners are registered before these lookups; the handlers
        /// need slideData, fixValue, stepCompleted and the others set here before any event fires.
        /// </summary>
        void Start()
        {
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<SlideData>();
            fixValue = GetComponent<SetFixValue>();
            // Replaces any inspector values of repostion and rotateWhenDrag with the components on
            // this same GameObject.
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            stepCompleted = GetComponent<StepData>();
        }

        private void Awake()
        {
            // UnityEvents call listeners in the order they were added, so FixSliceWork runs before
            // ResetMicroValues on each fixed event; both retry buttons share SwitchCards.
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSliceEvent);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }

        /// <summary>
        /// Puts the scene into the fixed-slide state: it blocks step switching, animates, blurs
        /// both images, focuses the camera, opens the zoom panel, stops drag rotation and completes
        /// this object's step.
        /// </summary>
        public void FixSliceWork()
        {
            if(EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder1();
            playAnimation.Move1();
            blurMicroScopeImage.Blur();
            slideData.SetData();
            followTarget.enabled=true;
            fixValue.SetSlide();
            // Blur is followed by SetBlurValue, so this object's blur ends at blurValue, which is
            // 0.3 by default.
            blurImage.Blur();
            blurImage.SetBlurValue(blurValue);
            onObject.FocusOn();
            zoomInOutPanel.SetActive(true);
            rotateWhenDrag.enabled=false;
            stepCompleted.GoNextStep();
            inputField.interactable = true;
            inputFieldEN.interactable = true;
            
            // The step-eight fields unlock only while instruction 8 is current; the other two
            // fields unlock on every fix.
            if(ListInstructionsManager.instance.currentIndex == 8)
            {
                inputFieldStepEight.interactable = true;
                inputFieldStepEightEN.interactable = true;
            }
            
            // Swaps which colliders and objects are live; BrokenSliceEvent and ResetMicro switch
            // activeColliders back off.
            foreach (var col in activeColliders)
            {
                col.enabled = true;
            }
            foreach (var col in inActiveColliders)
            {
                col.enabled = false;
            }
            foreach (var obj in enabledObjects)
            {
                obj.SetActive(true);
            }
            foreach (var obj in disabledObjects)
            {
                obj.SetActive(false);
            }
        }

        public void BrokenSliceEvent()
        {
            // Ignores the event unless the slide is flagged broken, and clears the flag at the
            // end, so a second call without a new break does nothing.
            if(!slideData.isBroken)
                return;
            
            if(slideData.isBroken)
            {
                // Frees the slide for dragging and points the lens camera at LensPoint; only the
                // first entry of inActiveColliders is re-enabled.
                retryButton.gameObject.SetActive(true);
                retryButtonEN.gameObject.SetActive(true);
                rotateWhenDrag.enabled = true;
                repostion.enabled = true;
                followTarget.enabled=false;
                drag.blockDrag = false;
                fixObject.isFixed = false;
                scopeManager.ResetImage();
                UIReferncePanels.instance.ActivePanel(10);
                cameraLense.CameraLenseMovement(LensPoint);
                onObject.FocusOff();
                slideData.isBroken = false;
                inActiveColliders[0].enabled = true;
                zoomInOutPanel.SetActive(false);
                foreach (var col in activeColliders)
                {
                    col.enabled = false;
                }
                
            }

           
        }

        /// <summary>
        /// Undoes a fix: it re-allows step switching, stops following, frees the slide and
        /// re-enables the current slide's collider.
        /// </summary>
        public void ResetMicro()
        {
            if(EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder1();
            followTarget.enabled=false;
            if(EventsManager.instance)
                EventsManager.instance.RepostionTools();
            repostion.enabled = true;
            fixObject.isFixed = false;
            drag.blockDrag = false;
            rotateWhenDrag.enabled = false;
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            // The second inactive collider stays solid here and turns back into a trigger one
            // second later in EnabledTriggr, at the same time the first is re-enabled.
            inActiveColliders[1].isTrigger = false;
            scopeManager.ResetImage();
            onObject.FocusOff();

            foreach (var col in activeColliders)
            {
                col.enabled = false;
            }
            // Unity cannot start a coroutine on an inactive GameObject, so on an inactive object
            // the delayed collider changes are skipped.
            if(gameObject.activeInHierarchy)
                StartCoroutine(EnabledTriggr());
            zoomInOutPanel.SetActive(false);
        }

        /// <summary>
        /// Needs at least one entry in disabledObjects and at least three in enabledObjects,
        /// because it reads indexes 0 and 2 directly.
        /// </summary>
        public void SwitchCards()
        {
            if(EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder1();
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            disabledObjects[0].SetActive(false);
            enabledObjects[2].SetActive(true);
            inActiveColliders[0].enabled = true;
            cameraLense.SwitchToMainCam();
        }
    
        /// <summary>
        /// Returns the lens to its starting setup; this runs right after FixSliceWork on each fixed
        /// event.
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
        /// Checks activity again before waiting; after one second it re-enables the first inactive
        /// collider and makes the second a trigger.
        /// </summary>
        System.Collections.IEnumerator EnabledTriggr()
        {
            if(gameObject.activeInHierarchy)
            {
                yield return new WaitForSeconds(1);

                inActiveColliders[0].enabled = true;
                inActiveColliders[1].isTrigger = true;

            }
        }


    }
}
