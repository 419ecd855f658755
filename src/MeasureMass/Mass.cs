/*
 * Handles one mass that, when clicked during steps 3, 9 or 15, tweens along a three-part path onto
 * the balance. OnMouseDown blocks step switching, turns off repositioning and starts
 * MassesAnimation. When the tween finishes it calls MassMovement, which copies this mass's type
 * into InertialBalance, shows the focus button, swaps oldBalance for newBalance, hides this object
 * and completes the step. FocusOn moves the camera to the object only when no other camera mode or
 * the quiz panel is active.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MeasureMass {
   public class Mass : MonoBehaviour {
      [SerializeField] private massType Masses;
      [SerializeField] private InertialBalance inertialBalance;
      [SerializeField] private GameObject newBalance;
      [SerializeField] private GameObject oldBalance;
      [SerializeField] private GameObject arrow;
      [SerializeField] private Transform posToMove;
      [SerializeField] private Transform endPath;
      [SerializeField] private Transform rotation;
      [SerializeField] private Button foucsCam;
      [SerializeField] private CameraFucosOnObject cameraFucosOnObject;

      private float duration = 1f;
      public bool focusOn;
      [SerializeField] private UnityEvent onClick;
      private DragGameObject dragGame;
      public bool isClicked;
      private RepostionObject repostion;

      void Start() {
         repostion = GetComponent<RepostionObject>();
      }

      private void Awake() {
         // The focus button is wired here; MassMovement makes it visible once the mass is on the
         // balance.
         foucsCam.onClick.AddListener(FocusOn);
      }

      public void MassMovement() {
         if (ListInstructionsManager.instance.currentIndex == 3 || ListInstructionsManager.instance.currentIndex == 9 || ListInstructionsManager.instance.currentIndex == 15) {
            inertialBalance.type = Masses;
            foucsCam.gameObject.SetActive(true);
            newBalance.SetActive(true);
            oldBalance.SetActive(false);
            gameObject.SetActive(false);
            StepsOrderManager.instance.SetStepCompleted();
            if (EventsManager.instance) {
               EventsManager.instance.EnableSwitchStepsOrder();
            }
         }
      }

      private void OnMouseDown() {
         if (ListInstructionsManager.instance.currentIndex == 3 || ListInstructionsManager.instance.currentIndex == 9 || ListInstructionsManager.instance.currentIndex == 15) {
            // isClicked lets only the first click on this object start the animation.
            if (!isClicked) {
               if (EventsManager.instance) {
                  EventsManager.instance.DisableSwitchStepsOrder();
               }

               // Repositioning is switched off before the scripted tween; MassTimer's reset turns
               // it back on.
               repostion.activeRepostion = false;
               MassesAnimation();
               XAPISender.instance.SendLRSEvent("Drag unkonown weight to inertial balance ");
               isClicked = true;
               onClick.Invoke();
            }
         }
      }

      public void MassesAnimation() {
         // The steps run in sequence, each lasting duration (1 s): rotate to rotation's angles,
         // move to posToMove, then move to endPath. The whole path therefore takes 3 s before
         // OnComplete runs.
         DOTween.Sequence().Append(transform.DORotate(rotation.eulerAngles, duration))
            .Append(transform.DOMove(posToMove.position, duration))
            .Append(transform.DOMove(endPath.position, duration))
            .OnComplete(() => {
               // MassMovement checks the step index again, so the balance swap happens only if the
               // step is still 3, 9 or 15 when the 3 s path ends.
               MassMovement();
               transform.DORotate(new Vector3(0, -90, 0), duration);
            });
      }

      private void FocusOn() {
         if (focusOn == false) {
            // Each empty branch refuses focus: the camera is rotating, a camera other than index 0
            // is in use, zoom is active, or the quiz panel is shown.
            if (FPSManager.instance.cameraMove.isRotateCamera) {
            } else if (FPSManager.instance.indexCamera != 0) {
            } else if (ZoomControl.instance.active) {
            } else if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy) {
            } else {
               cameraFucosOnObject.FocusOn();
               foucsCam.gameObject.SetActive(false);
               focusOn = true;
            }
         }
      }
   }
}
