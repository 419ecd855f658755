/*
 * Runs a microscope slide exercise. When the slide is reported fixed, it moves the microscope,
 * blurs the images, focuses the camera, advances the step and swaps which colliders and objects
 * are active. It also resets the lens settings at that point. When the scope manager reports a
 * break, it undoes most of that work and shows the retry buttons. The retry buttons then call
 * SwitchCards. ResetMicro only restores the setup when the instruction list is on the step in
 * checkStepIndex.
 */
using System.Collections;
using AnimationMove;
using DG.Tweening;
using Rotate;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using MicroScope;

namespace CharacteristicsOfBacteria
{
    /// <summary>
    /// Handlers are wired to events in Awake. Most helper components are looked up on this same
    /// GameObject in Start.
    /// </summary>
    public class BrokenSliceEvent : MonoBehaviour
    {
        /// <summary>
        /// These buttons are made interactable again by both SwitchCards and ResetMicro.
        /// </summary>
        public Button[] switcherButtons;

        [Header(" ----- MicroScope Values ----- ")]
        public PlayAnimation playAnimation;
        public CameraMovement cameraMovement;
        public CameraFucosOnObject onObject;
        public LensMicroScopeManager scopeManager;
        public BlurImage blurMicroScopeImage;
        public DragToRotateSlop rotateSlop;
        public float blurValue = .3f;
        public Button retryButton;
        public Button retryButtonEN;

        /// <summary>
        /// These are fetched in Start from this GameObject. FixSliceWork and BrokenSlice assume the
        /// lookups found them.
        /// </summary>
        private BlurImage blurImage;
        private SlideData slideData;
        private SetFixValue fixValue;
        [Header(" ----- Slice Values ----- ")]
        public FollowTarget followTarget;
        public FixObject fixObject;
        public RepostionObject repostion;
        public RotateWhenDrag rotateWhenDrag;
        public DragGameObject drag;
        public ResetLensIndex resetLensIndex;
        /// <summary>
        /// This value is passed to cameraLense.CameraLenseMovement when a broken slide resets the
        /// view.
        /// </summary>
        public int LensPoint;

        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders;
        public Collider[] inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;
        public GameObject zoomInOutPanel;
        public EvvitiaTemplate.CameraLenseManagerV1 cameraLense;
        /// <summary>
        /// stepIndex is handed to GoNext when the slide is fixed. checkStepIndex gates ResetMicro
        /// against ListInstructionsManager.currentIndex.
        /// </summary>
        public int stepIndex;
        public int checkStepIndex;
        private GoNextEvent stepCompleted;
        private void Start()
        {
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<SlideData>();
            fixValue = GetComponent<SetFixValue>();
            // These lookups overwrite whatever was assigned to repostion and rotateWhenDrag in the
            // Inspector.
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            stepCompleted = GetComponent<GoNextEvent>();
        }
        private void Awake()
        {
            // Both handlers run on the same fixed event, in the order they are added: the slide
            // setup first, then the lens reset.
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSlice);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }

        public void FixSliceWork()
        {

            // The EventsManager calls are skipped when no instance exists. The rest of the method
            // runs either way.
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder1();

            playAnimation.Move1();
            blurMicroScopeImage.Blur();
            slideData.SetData();
            followTarget.enabled = true;
            fixValue.SetSlide();
            blurImage.Blur();
            blurImage.SetBlurValue(blurValue);
            onObject.FocusOn();
            zoomInOutPanel.SetActive(true);
            rotateWhenDrag.enabled = false;
            stepCompleted.GoNext(stepIndex);

            // The collider and object lists are the ones BrokenSlice, ResetMicro and SwitchCards
            // later reverse, in part, by index.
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

        public void BrokenSlice()
        {
            // This guard makes a broken event without a broken slide do nothing. Clearing isBroken
            // further down means a repeated event after the reset is also ignored.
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
                UIReferncePanels.instance.ActivePanel(10, true);
                cameraLense.CameraLenseMovement(LensPoint);
                onObject.FocusOff();
                slideData.isBroken = false;
                // This needs at least one entry in inActiveColliders. Index 0 is the one collider
                // re-enabled here.
                inActiveColliders[0].enabled = true;
                for (int i = 0; i < activeColliders.Length; i++)
                {
                    activeColliders[i].enabled = false;
                }
                zoomInOutPanel.SetActive(false);
            }
        }

        public void ResetMicro()
        {
            // On any other step this call has no effect.
            if (ListInstructionsManager.instance.currentIndex == checkStepIndex)
            {
                zoomInOutPanel.SetActive(false);
                if (EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder1();

                followTarget.enabled = false;
                if (EventsManager.instance)
                    EventsManager.instance.RepostionTools();
                repostion.enabled = true;
                fixObject.isFixed = false;
                drag.blockDrag = false;
                rotateWhenDrag.enabled = false;
                // Collider 1 is made solid now and turned back into a trigger one second later by
                // EnabledTriggr. So inActiveColliders needs at least two entries.
                inActiveColliders[1].enabled = true;
                inActiveColliders[1].isTrigger = false;
                scopeManager.ResetImage();
                onObject.FocusOff();
                ListInstructionsManager.instance.Completed = true;
                for (int i = 0; i < activeColliders.Length; i++)
                {
                    activeColliders[i].enabled = false;
                }
                for (int i = 0; i < switcherButtons.Length; i++)
                {
                    switcherButtons[i].interactable = true;
                }
                StartCoroutine(EnabledTriggr());
            }
        }

        public void SwitchCards()
        {
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder1();

            // This assumes scopeManager.cuurentSlide is set and has a Collider. Otherwise
            // GetComponent returns null and the call throws.
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;

            // These fixed indices need disabledObjects to have at least one entry and
            // enabledObjects at least three.
            disabledObjects[0].SetActive(false);
            enabledObjects[2].SetActive(true);
            inActiveColliders[0].enabled = true;
            cameraLense.SwitchToMainCam();
            ListInstructionsManager.instance.Completed = true;

            for (int i = 0; i < switcherButtons.Length; i++)
            {
                switcherButtons[i].interactable = true;
            }
        }
        public void ResetMicroValues()
        {
            // This resets the scope lens, the rotation helper and the lens image to index 0, so
            // that the next viewing starts from the first lens.
            scopeManager.SwitchLens();
            rotateSlop.SetInit(3);
            rotateSlop.SetLensIndex(0);
            scopeManager.SetImageLens(0);
            resetLensIndex.SetInit();
        }
        /// <summary>
        /// This waits one second, then re-enables collider 0 and makes collider 1 a trigger again,
        /// finishing what ResetMicro began.
        /// </summary>
        IEnumerator EnabledTriggr()
        {
            yield return new WaitForSeconds(1f);
            inActiveColliders[0].enabled = true;
            inActiveColliders[1].isTrigger = true;
        }

    }
}
