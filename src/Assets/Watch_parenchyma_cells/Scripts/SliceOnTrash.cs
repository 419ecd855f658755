/*
 * Drops a slice into the trash container. Clicking it at instruction 11 turns step switching off.
 * The first time it touches the object named container, the slice is locked and a three-part tween
 * sinks and hides it, then step 11 is completed and step switching comes back on.
 */
using UnityEngine;
using Template;

namespace Watch_parenchyma_cells
{
    using DG.Tweening;
    public class SliceOnTrash : MonoBehaviour
    {
        [SerializeField]
        private Transform sliceToMove;
        [SerializeField]
        private Transform sliceRotate;
        [SerializeField]
        private GameObject slice;
        public GameObject cover;
        /// <summary>
        /// IsInTrash exposes the one-shot flag; setting it back to false lets the container trigger
        /// the drop again.
        /// </summary>
        public bool IsInTrash
        {
            get
            {
                return isInTrash;
            }
            set
            {
                isInTrash = value;
            }
        }
        private DragGameObject drag;
        private RepostionObject repostion;
        private bool isInTrash;
        private void Start()
        {
            drag = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
        }

        private void OnMouseDown()
        {
            // Instruction 11 is fixed in code and matches the step completed when the tween ends.
            if (ListInstructionsManager.instance.currentIndex == 11)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }

            }
        }
        private void OnTriggerEnter(Collider other)
        {
            // The isInTrash check keeps repeated contacts from starting a second animation.
            if (other.gameObject.name == "container" && !isInTrash)
            {
                InteractionTools.instance.ActiveAll();

                cover.SetActive(false);
                drag.blockDrag = true;
                repostion.activeRepostion = false;
                slice.GetComponent<RotateWhenDrag>().enabled = false;
                // Turning off the slice's collider, rotation and height components keeps the user
                // from moving it during the tween.
                slice.GetComponent<Collider>().enabled = false;
                slice.GetComponent<ObjectHight>().enabled = false;
                SliceAnimation();
                isInTrash = true;
            }
        }
        /// <summary>
        /// Each part lasts 0.5 s, 1.5 s in all: move to sliceToMove, turn to sliceRotate's angles,
        /// then sink.
        /// </summary>
        void SliceAnimation()
        {
            DG.Tweening.Sequence sequence = DOTween.Sequence();
            sequence.Append(slice.transform.DOMove(sliceToMove.position, 0.5f));
            sequence.Append(slice.transform.DORotate(sliceRotate.eulerAngles, 0.5f));
            // The sink target is read from the slice's height on contact. A slice at y = 1.0 ends
            // at y = 0.8 whatever sliceToMove's height is. OnComplete is set on the sequence, so
            // it fires after all three parts.
            sequence.Append(slice.transform.DOMoveY(slice.transform.position.y - 0.2f, 0.5f)).OnComplete(() =>
            {
                slice.SetActive(false);

                StepsOrderTemplate.instance.SetStepCompleted(11);

                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            });
        }
    }
}
