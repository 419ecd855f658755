/*
 * Takes a slide on the microscope through fixing, breaking and resetting. Awake connects
 * fixObject's fixed event to FixSliceWork and ResetMicroValues, the scope's broken event to
 * BrokenSliceEvent, and both retry buttons to SwitchCards. FixSliceWork locks the slide under the
 * microscope, focuses the camera and reports the step. BrokenSliceEvent and ResetMicro each
 * release that lock, and SwitchCards returns to the main camera. All these paths share the
 * collider and object arrays and read them at fixed indices, so the order set in the inspector
 * matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using UnityStandardAssets.Utility;
using MicroScope;
using Rotate;
using UnityEngine.UI;
using AnimationMove;
using EvvitiaTemplate;
namespace TheEarthworm
{
    public class SliceBroken : MonoBehaviour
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
        public FollowTarget followTarget;
        public FixObject fixObject;
        public RepostionObject repostion;
        public RotateWhenDrag rotateWhenDrag;
        public DragGameObject drag;
        public ResetLensIndex resetLensIndex;
        public int LensPoint;
        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders;
        public Collider[] inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;
        public GameObject zoomInOutPanel;
        public CameraLenseManagerV1 cameraLense;
        public int stepIndex;
        BlurImage blurImage;
        SlideData slideData;
        SetFixValue fixValue;
        StepData stepCompleted;
        void Start()
        {
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<SlideData>();
            fixValue = GetComponent<SetFixValue>();
            // Start replaces the inspector values of repostion and rotateWhenDrag with this
            // GameObject's own components, or with null if it has none.
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            stepCompleted = GetComponent<StepData>();
        }
        void Awake()
        {
            // The listeners are added in Awake, before Start fills the component fields that the
            // handlers use.
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSliceEvent);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }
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
            blurImage.SetBlurValue(0.3f);
            blurImage.SetBlurValue1();
            onObject.FocusOn();
            zoomInOutPanel.SetActive(true);
            rotateWhenDrag.enabled = false;
            // Reports the step through the StepData on this object, which passes its stepIndex to
            // StepsOrderTemplate.
            stepCompleted.GoNextStep();
            for (int i = 0; i < activeColliders.Length; i++)
            {
                activeColliders[i].enabled = true;
            }
            for (int i = 0; i < inActiveColliders.Length; i++)
            {
                inActiveColliders[i].enabled = false;
            }
            for (int i = 0; i < enabledObjects.Length; i++)
            {
                enabledObjects[i].SetActive(true);
            }
            for (int i = 0; i < disabledObjects.Length; i++)
            {
                disabledObjects[i].SetActive(false);
            }
        }
        public void BrokenSliceEvent()
        {
            // An event for a slide not flagged broken returns here, leaving the slide fixed and
            // the zoom panel shown.
            if (!slideData.isBroken)
            {
                return;
            }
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
                UIReferncePanels.instance.ActivePanel(10, true);
                cameraLense.CameraLenseMovement(LensPoint);
                onObject.FocusOff();
                // Clearing the flag means a repeated broken event does nothing until isBroken is
                // set again.
                slideData.isBroken = false;
                // Only the first inactive collider comes back here, while ResetMicro re-enables
                // the first two.
                inActiveColliders[0].enabled = true;
                for (int i = 0; i < activeColliders.Length; i++)
                {
                    activeColliders[i].enabled = false;
                }
            }
            zoomInOutPanel.SetActive(false);
        }
        public void ResetMicro()
        {
            // Acts only while the current instruction index equals this script's stepIndex;
            // otherwise nothing changes.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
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
                inActiveColliders[1].enabled = true;
                // isTrigger is turned off here and turned back on 0.1 s later by EnabledTriggr.
                inActiveColliders[1].isTrigger = false;
                scopeManager.ResetImage();
                onObject.FocusOff();
                // Setting Completed makes the step managers' InterActiveObjects return before
                // enabling any per-step colliders.
                ListInstructionsManager.instance.Completed = true;
                for (int i = 0; i < activeColliders.Length; i++)
                {
                    activeColliders[i].enabled = false;
                }
                zoomInOutPanel.SetActive(false);
                StartCoroutine(EnabledTriggr());
            }
        }
        public void SwitchCards()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            // These fixed indices need at least one disabledObjects entry, three enabledObjects
            // entries and one inActiveColliders entry.
            disabledObjects[0].SetActive(false);
            enabledObjects[2].SetActive(true);
            inActiveColliders[0].enabled = true;
            cameraLense.SwitchToMainCam();
            ListInstructionsManager.instance.Completed = true;
        }
        public void ResetMicroValues()
        {
            // Runs on the same fixed event as FixSliceWork and sets the lens, slope and image back
            // to index 0.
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
