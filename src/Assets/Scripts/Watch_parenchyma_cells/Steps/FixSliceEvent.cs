/*
 * Reacts to a slide being fixed on the microscope, to the slide breaking, and to retry and reset
 * requests in the parenchyma lab. Awake subscribes FixSliceWork and ResetMicroValues to the fix
 * event, BrokenSliceEvent to the lens manager's broken event, and SwitchCards to both retry
 * buttons; Start then fills the components read from this object. Fixing locks step switching,
 * focuses the camera and swaps the activeColliders/inActiveColliders and
 * enabledObjects/disabledObjects sets. Breaking and ResetMicro undo most of that so the slide can
 * be placed again. The fixed indices used need at least two inActiveColliders, three
 * enabledObjects and one disabledObjects entry.
 */
using AnimationMove;
using BC_MicroScope;
using DG.Tweening;

using EvvitiaTemplate;
using MicroScope;
using Quiz;
using Rotate;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace Watch_parenchyma_cells
{
    public class FixSliceEvent : MonoBehaviour
    {
        #region values
        [Header(" ----- MicroScope Values ----- ")]
        public PlayAnimation playAnimation;
        public CameraMovement cameraMovement;
        public CameraFucosOnObject onObject;
        public LensMicroScopeManager scopeManager;
        public BlurImage blurMicroScopeImage;
        public DragToRotateSlop rotateSlop;
        public Button retryButton, retryButtonEN;

        [Header(" ----- Slice Values ----- ")]
        public FollowTarget followTarget;
        public FixObject fixObject;
        public RepostionObject repostion;
        public RotateWhenDrag rotateWhenDrag;
        public DragGameObject drag;
        public ResetLensIndex resetLensIndex;
        
        public int LensPoint;
        public float blurValue = 0.3f;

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
        #endregion

        /// <summary>
        /// Runs after Awake and overwrites repostion and rotateWhenDrag with the components on this
        /// object, so inspector values for those two fields are replaced. blurImage, slideData and
        /// fixValue must also sit on this object, since the handlers use them without null checks.
        /// </summary>
        void Start()
        {
            blurImage = GetComponent<BlurImage>() as BlurImage;
            slideData = GetComponent<SlideData>() as SlideData;
            fixValue = GetComponent<SetFixValue>() as SetFixValue;
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }

        /// <summary>
        /// Only inspector-assigned references are used here, so subscribing in Awake does not
        /// depend on Start having run.
        /// </summary>
        private void Awake()
        {
            fixObject.objectFixedEvent.AddListener(FixSliceWork);

            // Registered on the same event as FixSliceWork, so fixing a slide also puts the lens
            // back to index 0 through ResetMicroValues.
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSliceEvent);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }

        public void FixSliceWork()
        {
            // Step switching stays locked until SwitchCards or ResetMicro enables it again; the
            // call is skipped when no EventsManager exists.
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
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
            // The step is reported completed as soon as the slide is fixed, before the collider
            // and object swaps below.
            StepsOrderTemplate.instance.SetStepCompleted(stepIndex);

            //// enable others things 
            foreach (Collider col in activeColliders)
            {
                // Colliders in activeColliders only take part while a slide is fixed;
                // BrokenSliceEvent and ResetMicro turn them off again.
                col.enabled = true;
            }
           foreach (Collider col in inActiveColliders)
            {
                col.enabled = false;
            }

            foreach (GameObject obj in enabledObjects)
            {
                obj.SetActive(true);
            }

            foreach (GameObject obj in disabledObjects)
            {
                obj.SetActive(false);
            }
        }

        /// <summary>
        /// Runs on every broken event but acts only when slideData.isBroken is set. Clearing the
        /// flag near the end makes repeated events do nothing until the slide is flagged broken
        /// again.
        /// </summary>
        public void BrokenSliceEvent()
        {
            if (!slideData.isBroken)
            {
                return;
            }
            if (slideData.isBroken)
            {
                // Both language variants of the retry button are shown, and either one leads to
                // SwitchCards.
                retryButton.gameObject.SetActive(true);
                retryButtonEN.gameObject.SetActive(true);
                rotateWhenDrag.enabled = true;
                repostion.enabled = true;
                followTarget.enabled = false;
                drag.blockDrag = false;
                fixObject.isFixed = false;
                scopeManager.ResetImage();
                UIReferncePanels.instance.ActivePanel(10, true);


                // Moves the camera to the lens position given by LensPoint and drops the focus
                // that FixSliceWork set.
                cameraLense.CameraLenseMovement(LensPoint);
                onObject.FocusOff();
                slideData.isBroken = false;
                // Only the first inActiveColliders entry is re-enabled here, whereas FixSliceWork
                // disabled all of them.
                inActiveColliders[0].enabled = true;
                zoomInOutPanel.SetActive(false);

                foreach (Collider col in activeColliders)
                {
                    col.enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns the scene to its pre-fix state without showing retry buttons. It unlocks step
        /// switching, asks EventsManager to reposition the tools, unfixes and unblocks the slide,
        /// and marks the instruction complete.
        /// </summary>
        public void ResetMicro()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();

            }
            followTarget.enabled = false;
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();

            }
            repostion.enabled = true;
            fixObject.isFixed = false;
            drag.blockDrag = false;
            rotateWhenDrag.enabled = false;
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            // The second inActiveColliders entry stays a non-trigger until EnabledTriggr restores
            // it one second later.
            inActiveColliders[1].isTrigger = false;
            scopeManager.ResetImage();
            onObject.FocusOff();

            foreach (Collider col in activeColliders)
            {
                col.enabled = false;
            }
            StartCoroutine(EnabledTriggr());
            zoomInOutPanel.SetActive(false);
            ListInstructionsManager.instance.SetComplete();

        }


        /// <summary>
        /// Handler for both retry buttons. It unlocks step switching, re-enables the current
        /// slide's collider, hides disabledObjects[0], shows enabledObjects[2] and returns to the
        /// main camera.
        /// </summary>
        public void SwitchCards()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            disabledObjects[0].SetActive(false);
            enabledObjects[2].SetActive(true);
            inActiveColliders[0].enabled = true;
            cameraLense.SwitchToMainCam();
            ListInstructionsManager.instance.SetComplete();

        }

        /// <summary>
        /// Resets the microscope to its first lens: index 0 on the slope, in the lens manager and
        /// for the image, with the slope initialised using 3.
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
        /// Waits one second of scaled time, then re-enables the first inActiveColliders entry and
        /// turns the second back into a trigger. If this object is disabled during that second, the
        /// coroutine stops and neither change happens.
        /// </summary>
        IEnumerator EnabledTriggr()
        {
            yield return new WaitForSeconds(1f);
            inActiveColliders[0].enabled = true;
            inActiveColliders[1].isTrigger = true;
        }
    }
}
