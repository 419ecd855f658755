/*
 * Moves a slice into the trash with a tween and reports it to TrashEventStep.
 */
using DG.Tweening;
using UnityEngine;

namespace StomataLeaf {
    public class PutOnTrash : MonoBehaviour {
        [SerializeField]
        private Transform sliceToMove;
        [SerializeField]
        private Transform sliceToMove1;
        [SerializeField]
        private Transform sliceRotate;
        [SerializeField]
        private GameObject slice;
        public bool isInTrash;
        public void SliceAnimation() {
            slice.GetComponent<Template.ObjectHight>().enabled = false;
            // X and Z snap at once (duration 0), then Y moves over 0.2 s and the slice turns to
            // sliceRotate's local angles over 0.3 s; only then does it drop to sliceToMove1.
            DOTween.Sequence()
                              .Append(slice.transform.DOMoveX(sliceToMove.transform.position.x, 0))
                              .Append(slice.transform.DOMoveZ(sliceToMove.transform.position.z, 0))
                              .Append(slice.transform.DOMoveY(sliceToMove.transform.position.y, 0.2f))
                              .Append(slice.transform.DORotate(sliceRotate.localEulerAngles, 0.3f))
                              .OnComplete(() => {
                                  slice.transform.DOMoveY(sliceToMove1.transform.position.y, 0.5f);
                                  // isInTrash is set as the final 0.5-second drop begins, not when
                                  // it ends.
                                  isInTrash = true;
                                  TrashEventStep.instance.CompleteMoveToTrash();
                              });
        }
    }
}
