/*
 * Moves and rotates this object to finalPos's pose over 0.7 seconds when it is clicked, and shows
 * BackButton. PutObjectBack tweens the object back to the position and rotation recorded in Start.
 * The isFocus flag makes a click while focused do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MeasureMass {
   public class FocusOn : MonoBehaviour {
      private Vector3 initPos;
      private Quaternion initRot;
      public GameObject finalPos;
      public GameObject BackButton;
      [HideInInspector] public bool isFocus;

      void Start() {
         initPos = transform.position;
         initRot = transform.rotation;
      }

      void Awake() {
      }

      private void OnMouseUp() {
         if (DOTween.IsTweening(this) || isFocus) {
            return;
         }

         transform.DOMove(finalPos.transform.position, 0.7f);
         transform.DORotate(finalPos.transform.rotation.eulerAngles, 0.7f);
         isFocus = true;
         BackButton.gameObject.SetActive(true);
      }

      public void PutObjectBack() {
         BackButton.gameObject.SetActive(false);
         transform.DORotate(initRot.eulerAngles, 0.7f);
         // isFocus clears only when the move back completes, so clicks during the 0.7 s return are
         // still ignored.
         transform.DOMove(initPos, 0.7f).OnComplete(() => { isFocus = false; });
      }
   }
}
