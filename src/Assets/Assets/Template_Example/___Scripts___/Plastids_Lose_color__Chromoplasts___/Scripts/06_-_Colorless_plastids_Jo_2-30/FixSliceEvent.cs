/*
 * Coordinates the microscope slide step. When fixObject reports a fixed slide, FixSliceWork
 * focuses the camera, plays the animation, blurs and loads the slide, advances the step and swaps
 * colliders and objects. ResetMicroValues then returns the lens controls to their first setting. A
 * broken slide reported by scopeManager shows the retry buttons and undoes the fix. SwitchCards
 * (on retry) and ResetMicro release the scene again. EventsManager step switching is locked while
 * a slide is fixed and unlocked on release.
 */
using AnimationMove;
using MicroScope;
using UnityEngine;
using UnityEngine.UI;
using Rotate;
using Template;
using UnityStandardAssets.Utility;
using EvvitiaTemplate;



namespace Colorless_plastids_Jo_230_FENSAVAN
{
    public class FixSliceEvent : MonoBehaviour
    {
        [Header(" ----- MicroScope Values ----- ")]
        public PlayAnimation playAnimation;
        public CameraFucosOnObject cameraFoucsOnMicro;
        public LensMicroScopeManager scopeManager;
        public DragToRotateSlop rotateSlop;
        public Button retryButton;
        public Button retryButtonEN;
        public ResetLensIndex resetLensIndex;
        public CameraLenseManagerV1 lenseManagerV1;

        [Header(" ----- Slice Values ----- ")]
        public FollowTarget followTarget;
        public FixObject fixObject;
        public RepostionObject repostion;
        public DragGameObject drag;
        public GameObject zoomInOutPanel;

        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders;
        public Collider[] inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;

        private BlurImage blurImage;
        private SlideData slideData;
        private SetFixValue fixValue;
        private NextStepTemplate stepCompleted;

        /// <summary>
        /// Fetches the sibling helpers that the handlers use; a repostion set in the Inspector is
        /// replaced here by this object's own RepostionObject.
        /// </summary>
        void Start()
        {
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<SlideData>();
            fixValue = GetComponent<SetFixValue>();
            repostion = GetComponent<RepostionObject>();
            stepCompleted = GetComponent<NextStepTemplate>();
        }

        /// <summary>
        /// Awake runs before Start, so the listeners exist before the helpers are fetched. Both
        /// objectFixedEvent listeners run in the order they were added: FixSliceWork, then
        /// ResetMicroValues.
        /// </summary>
        private void Awake()
        {
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSliceEvent);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }
        public void FixSliceWork()
        {
            // The null check lets the scene run without an EventsManager.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            cameraFoucsOnMicro.FocusOn();
            playAnimation.Move1();
            followTarget.enabled = true;
            blurImage.Blur();
            slideData.SetData();
            fixValue.SetSlide();
            blurImage.SetBlurValue(0.3f);
            blurImage.SetBlurValue1();
            stepCompleted.GoNextStep();
            zoomInOutPanel.SetActive(true);

            // The lists are applied in order, so an entry that sits in both lists ends in the
            // later list's state. For example, a collider in both activeColliders and
            // inActiveColliders ends up disabled.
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

        /// <summary>
        /// Undoes the fix: RepostionObject on, following off, dragging allowed, isFixed cleared,
        /// panel 10 shown and lens setting 1. Only inActiveColliders[0] is re-enabled, so that list
        /// needs at least one entry.
        /// </summary>
        public void BrokenSliceEvent()
        {
            retryButton.gameObject.SetActive(true);
            retryButtonEN.gameObject.SetActive(true);
            repostion.enabled = true;
            followTarget.enabled = false;
            drag.blockDrag = false;
            fixObject.isFixed = false;
            scopeManager.ResetImage();
            UIReferncePanels.instance.ActivePanel(10, true);
            cameraFoucsOnMicro.FocusOff();
            lenseManagerV1.CameraLenseMovement(1);
            slideData.isBroken = false;
            inActiveColliders[0].enabled = true;


            zoomInOutPanel.SetActive(false);
            foreach (var item in activeColliders)
            {
                item.enabled = false;
            }

        }

        /// <summary>
        /// Full release without a retry: re-enables every inActiveCollider, disables
        /// activeColliders, marks the instruction completed and unlocks step switching.
        /// </summary>
        public void ResetMicro()
        {
            repostion.enabled = true;
            followTarget.enabled = false;
            drag.blockDrag = false;
            fixObject.isFixed = false;

            foreach (var item in inActiveColliders)
            {
                item.enabled = true;
            }

            scopeManager.ResetImage();
            cameraFoucsOnMicro.FocusOff();
            ListInstructionsManager.instance.Completed = true;

            zoomInOutPanel.SetActive(false);
            foreach (var item in activeColliders)
            {
                item.enabled = false;
            }

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }
        /// <summary>
        /// Retry handler for both buttons. It hides disabledObjects[0] and shows enabledObjects[2],
        /// so those arrays need at least one and three entries.
        /// </summary>
        public void SwitchCards()
        {
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            disabledObjects[0].SetActive(false);
            enabledObjects[2].SetActive(true);

            foreach (var item in inActiveColliders)
            {
                item.enabled = true;
            }
            lenseManagerV1.SwitchToMainCam();
            ListInstructionsManager.instance.Completed = true;
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }

        /// <summary>
        /// Runs after FixSliceWork on the same event and returns the lens and image controls to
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
    }
}
