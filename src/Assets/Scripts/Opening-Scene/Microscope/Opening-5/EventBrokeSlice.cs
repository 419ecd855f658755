/*
 * Drives the slide-on-microscope workflow. When fixObject reports the slide fixed, FixSliceWork
 * locks the slide under the scope, blurs and focuses the images, completes stepIndex and swaps the
 * collider and object sets. ResetMicroValues then returns the lenses to their starting index. When
 * the scope manager raises broken and slideData.isBroken is set, BrokenSliceEvent frees the slide
 * again and shows the retry buttons, which lead to SwitchCards. ResetMicro undoes a fixed slide by
 * hand. The arrays are read by position, so their order in the inspector matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Symbiosis
{
    public class EventBrokeSlice : MonoBehaviour
    {
        [Header(" ----- MicroScope Values ----- ")]
        public AnimationMove.PlayAnimation playAnimation;
        public Template.CameraMovement cameraMovement;
        public Template.CameraFucosOnObject onObject;
        public MicroScope.LensMicroScopeManager scopeManager;
        public BlurImage blurMicroScopeImage;
        public Rotate.DragToRotateSlop rotateSlop;
        public Button retryButton, retryButtonEN;

        [Header(" ----- Slice Values ----- ")]
        public UnityStandardAssets.Utility.FollowTarget followTarget;
        public Template.FixObject fixObject;
        public Template.RepostionObject repostion;
        public Template.RotateWhenDrag rotateWhenDrag;
        public Template.DragGameObject drag;
        public MicroScope.ResetLensIndex resetLensIndex;
        public int LensPoint;

        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders, inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;
        public GameObject zoomInOutPanel;
        public EvvitiaTemplate.CameraLenseManagerV1 cameraLense;
        public int stepIndex;
        BlurImage blurImage;
        MicroScope.SlideData slideData;
        MicroScope.SetFixValue fixValue;
        public float blurValue = .3f;
        /// <summary>
        /// Start overwrites any inspector values in repostion and rotateWhenDrag with the
        /// components found on this same object.
        /// </summary>
        void Start()
        {
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<MicroScope.SlideData>();
            fixValue = GetComponent<MicroScope.SetFixValue>();

            repostion = GetComponent<Template.RepostionObject>();
            rotateWhenDrag = GetComponent<Template.RotateWhenDrag>();
        }
        /// <summary>
        /// Awake runs before Start, so these listeners exist before slideData, fixValue and
        /// blurImage are looked up. The handlers need those lookups to be done before fixObject or
        /// scopeManager fire. On a fix, FixSliceWork runs before ResetMicroValues, in the order
        /// they were added.
        /// </summary>
        void Awake()
        {
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);

            scopeManager.broken.AddListener(BrokenSliceEvent);

            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }
        /// <summary>
        /// Ends with activeColliders on, inActiveColliders off, enabledObjects shown and
        /// disabledObjects hidden. BrokenSliceEvent and ResetMicro partly reverse this.
        /// </summary>
        public void FixSliceWork()
        {
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.DisableSwitchStepsOrder1();
            }
            playAnimation.Move1();
            blurMicroScopeImage.Blur();
            slideData.SetData();
            followTarget.enabled = true;
            fixValue.SetSlide();

            blurImage.Blur();
            blurImage.SetBlurValue(blurValue);
            onObject.FocusOn(2);
            zoomInOutPanel.SetActive(true);
            rotateWhenDrag.enabled = false;
            // The broken-slice and reset paths do not undo this step completion.
            StepsOrderManager.instance.SetStepCompleted((stepIndex));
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
        /// Does nothing unless slideData.isBroken is set. The flag is cleared here, so a second
        /// broken event repeats nothing until the flag is set again.
        /// </summary>
        public void BrokenSliceEvent()
        {
            if (!slideData.isBroken) return;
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
                Template.UIReferncePanels.instance.ActivePanel(10, true);
                cameraLense.CameraLenseMovement(LensPoint);
                onObject.FocusOff();
                slideData.isBroken = false;
                // Only inActiveColliders[0] is turned back on here, so the array needs at least
                // one entry. Every activeColliders entry is switched off.
                inActiveColliders[0].enabled = true;
                zoomInOutPanel.SetActive(false);
                foreach (var item in activeColliders)
                {
                    item.enabled = false;
                }
            }
        }
        /// <summary>
        /// Unlike BrokenSliceEvent, this path also moves the tools back and marks the current
        /// instruction complete. It leaves slideData.isBroken as it is.
        /// </summary>
        public void ResetMicro()
        {
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.EnableSwitchStepsOrder1();
            }
            followTarget.enabled = false;
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.RepostionTools();
            }
            repostion.enabled = true;
            fixObject.isFixed = false;
            drag.blockDrag = false;
            rotateWhenDrag.enabled = false;
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            // inActiveColliders needs at least two entries. Entry 1 stays solid until
            // EnabledTriggr turns it back into a trigger one scaled second later.
            inActiveColliders[1].isTrigger = false;

            scopeManager.ResetImage();
            onObject.FocusOff();
            foreach (var item in activeColliders)
            {
                item.enabled = false;
            }
            StartCoroutine(EnabledTriggr());
            zoomInOutPanel.SetActive(false);
            Template.ListInstructionsManager.instance.SetComplete();
        }
        /// <summary>
        /// Expects at least one disabledObjects entry and three enabledObjects entries. Index 0 and
        /// index 2 are used.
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
            Template.ListInstructionsManager.instance.SetComplete();
        }
        /// <summary>
        /// Puts the lens back to index 0 on the scope manager, on rotateSlop and on the lens image.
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
        /// WaitForSeconds follows Time.timeScale. The coroutine also stops if this object is
        /// disabled first, which leaves entry 1 as a non-trigger.
        /// </summary>
        IEnumerator EnabledTriggr()
        {
            yield return new WaitForSeconds(1);
            inActiveColliders[0].enabled = true;
            inActiveColliders[1].isTrigger = true;
        }
    }
}
