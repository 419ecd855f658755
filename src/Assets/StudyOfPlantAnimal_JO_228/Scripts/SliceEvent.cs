/*
 * Drives a microscope slide. When its FixObject fixes the slide in place, FixSliceWork focuses the
 * scope, blurs the images, advances the step, marks the slice as added and swaps the sets of
 * colliders and objects; ResetMicroValues then resets the lens. A broken event from the scope
 * manager undoes the fixing and shows the retry buttons, whose clicks run SwitchCards. ResetMicro
 * releases a slide that is not broken. Both SwitchCards and ResetMicro call
 * SliceManager.AllIsAdded so the instruction can complete.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace StudyOfPlantAnimal_JO_228
{
    public class SliceEvent : MonoBehaviour
    {
        [Header(" ----- MicroScope Values ----- ")]
        public AnimationMove.PlayAnimation playAnimation;
        public Template.CameraMovement cameraMovement;
        public MicroScope.LensMicroScopeManager scopeManager;
        public Rotate.DragToRotateSlop rotateSlop;
        public Button retryButton;
        public Button retryButtonEN;
        public MicroScope.ResetLensIndex resetLensIndex;
        public BlurImage blurMicroScopeImage;
        [Header(" ----- Slice Values ----- ")]
        public FollowTarget followTarget;
        public Template.FixObject fixObject;
        public Template.RepostionObject repostion;
        public Template.DragGameObject drag;
        public GameObject zoomInOutPanel;
        [Header("----- Sharing Values -----")]
        public Collider[] activeColliders;
        public Collider[] inActiveColliders;
        public GameObject[] enabledObjects;
        public GameObject[] disabledObjects;
        public int stepIndex;
        BlurImage blurImage;
        MicroScope.SlideData slideData;
        MicroScope.SetFixValue fixValue;
        Template.NextStepTemplate stepCompleted;
        Template.RotateWhenDrag rotateWhenDrag;
        CheckSlices checkSlices;
        public bool isAdded;

        private void Start()
        {
            blurImage = GetComponent<BlurImage>();
            slideData = GetComponent<MicroScope.SlideData>();
            fixValue = GetComponent<MicroScope.SetFixValue>();
            // repostion is public, but here it is replaced by the component on this object.
            repostion = GetComponent<Template.RepostionObject>();
            rotateWhenDrag = GetComponent<Template.RotateWhenDrag>();
            stepCompleted = GetComponent<Template.NextStepTemplate>();
            checkSlices = GetComponent<CheckSlices>();
        }

        private void Awake()
        {
            // Added in this order, so on each fix FixSliceWork runs before ResetMicroValues.
            fixObject.objectFixedEvent.AddListener(FixSliceWork);
            fixObject.objectFixedEvent.AddListener(ResetMicroValues);
            scopeManager.broken.AddListener(BrokenSliceEvent);
            retryButton.onClick.AddListener(SwitchCards);
            retryButtonEN.onClick.AddListener(SwitchCards);
        }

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
            stepCompleted.GoNextStep();
            rotateWhenDrag.enabled = false;
            Template.FPSManager.instance.SetFocusCameraOn();
            // SliceManager.AllIsAdded counts this flag. None of the release methods here clear it,
            // so a slice counts as added once it has been fixed once.
            checkSlices.sliceAdded = true;
            zoomInOutPanel.SetActive(true);
            isAdded = true;
            foreach(Collider c in activeColliders)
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

        public void BrokenSliceEvent()
        {
            // Returns unless the slide data reports the slide as broken, so the scope manager's
            // event only resets a broken slide; the check below then always holds.
            if (!slideData.isBroken) return;
            if (slideData.isBroken)
            {
                retryButton.gameObject.SetActive(true);
                retryButtonEN.gameObject.SetActive(true);
                repostion.enabled = true;
                followTarget.enabled = false;
                drag.blockDrag = false;
                // Clearing isFixed and unblocking drag let the slide be dragged and fixed again.
                fixObject.isFixed = false;
                rotateWhenDrag.enabled = true;
                scopeManager.ResetImage();
                Template.UIReferncePanels.instance.ActivePanel(10, true);
                EvvitiaTemplate.CameraLenseManagerV1.instance.CameraLenseMovement(0);
                // Cleared so that a later broken event is ignored until the slide data flags a
                // break again.
                slideData.isBroken = false;
                Template.FPSManager.instance.SetFocusCameraOff();
                // Only the first of the inActiveColliders is re-enabled here, while ResetMicro
                // enables all of them; the array needs at least one element.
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
            // Does nothing unless the slide is currently added, so a second call after release has
            // no effect.
            if (isAdded)
            {
                repostion.enabled = true;
                followTarget.enabled = false;
                drag.blockDrag = false;
                fixObject.isFixed = false;
                foreach (Collider c in inActiveColliders)
                {
                    c.enabled = true;
                }
                // The second collider stops acting as a trigger for 0.1 s, after which
                // EnabledTriggr restores it; inActiveColliders needs at least two elements.
                inActiveColliders[1].isTrigger = false;
                scopeManager.ResetImage();
                Template.FPSManager.instance.SetFocusCameraOff();
                SliceManager.instance.AllIsAdded();
                foreach (Collider c in activeColliders)
                {
                    c.enabled = false;
                }
                isAdded = false;
                StartCoroutine(EnabledTriggr());
                zoomInOutPanel.SetActive(false);
            }         
        }

        public void SwitchCards()
        {
            // Re-enables the collider of the scope manager's current slide and uses fixed slots:
            // disabledObjects[0], enabledObjects[2], and inActiveColliders[0] and [1]. Those
            // arrays therefore need at least one, three and two elements.
            scopeManager.cuurentSlide.GetComponent<Collider>().enabled = true;
            disabledObjects[0].SetActive(false);
            enabledObjects[2].SetActive(true);
            inActiveColliders[0].enabled = true;
            inActiveColliders[1].enabled = true;
            EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
            SliceManager.instance.AllIsAdded();
            isAdded = false;
        }

        public void ResetMicroValues()
        {
            // Returns the lens chain to its first state: lens index 0, image lens 0, and the slope
            // rotator initialised with 3.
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
