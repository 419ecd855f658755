/*
 * Dropping the slice into the object named container locks it, hides its cover and plays a move,
 * rotate and sink sequence. When the sequence ends, the slice is hidden, step 13 completes and
 * step switching is turned back on.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace Bread_and_mushroom
{
    public class SliceOnTrash : MonoBehaviour
    {


        [SerializeField] Transform sliceToMove;

        [SerializeField] Transform sliceRotate;
        [SerializeField] GameObject slice;
        [SerializeField] GameObject sliceCover;
        public DragGameObject drag;
        public RepostionObject repostion;
        bool isInTrash;

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "container")
            {
                // Step switching is turned off on every container entry, even after the slice is
                // already in; only the sequence's OnComplete turns it back on.
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
                // isInTrash makes the animation one-shot.
                if (!isInTrash)
                {
                    drag.blockDrag = true;
                    repostion.activeRepostion = false;
                    sliceCover.SetActive(false);
                    slice.GetComponent<RotateWhenDrag>().enabled = false;
                    slice.GetComponent<Collider>().enabled = false;
                    SliceAnimation();
                    isInTrash = true;
                }
            }
        }

        /// <summary>
        /// The sink target Y is read when the sequence is built, before the first move. With the
        /// slice at y 1.0 and sliceToMove at y 1.5, it moves up to 1.5, rotates, then drops to 0.8.
        /// </summary>
        void SliceAnimation()
        {
            DOTween.Sequence().
            Append(slice.transform.DOMove(sliceToMove.position, 1.5f)).
            Append(slice.transform.DORotate(sliceRotate.eulerAngles, 0.5f)).
            Append(slice.transform.DOMoveY(slice.transform.position.y - 0.2f, 0.5f)).OnComplete(() =>
            {
                slice.SetActive(false);
                StepsOrderTemplate.instance.SetStepCompleted(13);
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }

            });

        }
    }
}
