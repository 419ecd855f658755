/*
 * Disposes of a slice when this object enters the trigger named "container". It hides the cover
 * and locks dragging and repositioning. It then tweens the slice to sliceToMove, turns it, drops
 * it and hides it, after which it completes step 22 and re-enables step switching. A mouse press
 * during instruction 22 disables step switching first, so switching stays off until the animation
 * finishes.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace investigating_the_chromosomes
{
    public class DropOnTrash : MonoBehaviour
    {
        [SerializeField]
        Transform sliceToMove;
        [SerializeField]
        Transform sliceRotate;

        [SerializeField]
        GameObject slice;

        public GameObject cover;

        DragGameObject drag;

        RepostionObject repostion;

        /// <summary>
        /// Set on the first container entry so later entries cannot restart the animation; also
        /// exposed through IsInTrash.
        /// </summary>
        bool isInTrash;

        public bool IsInTrash { get => isInTrash; set => isInTrash = value; }

        void Start()
        {
            drag = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
           


        }

        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 22)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
            }
        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "container")
            {
                if (!isInTrash)
                {
                    cover.SetActive(false);


                    drag.blockDrag = true;

                    repostion.activeRepostion = false;

                    slice.GetComponent<RotateWhenDrag>().enabled = false;

                    slice.GetComponent<Collider>().enabled = false;

                    SliceAnimation();

                    isInTrash = true;
                }
            }
        }

        void SliceAnimation()
        {
            DG.Tweening.Sequence mySequence = DOTween.Sequence();

            // Three half-second tweens run one after another, 1.5 seconds in total. The drop
            // target is computed from the slice's height when the sequence is built, before the
            // first move, so it is 0.2 below the slice's starting height.
            mySequence
                .Append(slice.transform.DOMove(sliceToMove.position, .5f))
                .Append(slice.transform.DORotate(sliceRotate.eulerAngles, .5f))
                .Append(slice.transform.DOMoveY(slice.transform.position.y - .2f, .5f))
                .OnComplete(() =>
                {
                    slice.SetActive(false);

                    StepsOrderTemplate.instance.SetStepCompleted(22);

                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                });

        }
    }
}
