/*
 * Drops the slice into the trash. Clicking it at instruction 10 locks step switching. Its first
 * contact with an object named container locks the slice and plays a DOTween sequence. When the
 * sequence completes, it hides the slice, completes step 10 and unlocks step switching.
 */
using Template;
using UnityEngine;
using DG.Tweening;

namespace Watch_sclerenchyma_cells
{
    /// <summary>
    /// Perview on what happens when slece collides with trash by playing some animations
    /// </summary>
    public class SliceOnTrash : MonoBehaviour
    {
        [SerializeField]
        Transform sliceToMove, sliceRotate;

        [SerializeField]
        GameObject slice;

        public GameObject cover;

        DragGameObject drag;
        RepostionObject repostion;

        /// <summary>
        /// Keeps the trash sequence from starting more than once; it can also be set from outside
        /// through IsInTrash.
        /// </summary>
        bool isInTrash;

        public bool IsInTrash { get => isInTrash; set => isInTrash = value; }

        // Start is called before the first frame update
        void Start()
        {
            drag = GetComponent<DragGameObject>() as DragGameObject;
            repostion = GetComponent<RepostionObject>() as RepostionObject;
        }

        private void OnMouseDown()
        {
            // The lock is taken only at instruction 10 and released when the trash animation
            // completes.
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.DisableSwitchStepsOrder();
                }
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "container" && !isInTrash)
            {
                InteractionTools.instance.ActiveAll();
                cover.SetActive(false);
                drag.blockDrag = true;
                repostion.activeRepostion = false;
                // The rotation, collider and height components are turned off on the slice object,
                // which may differ from this object holding drag and repostion.
                slice.GetComponent<RotateWhenDrag>().enabled = false;
                slice.GetComponent<Collider>().enabled = false;
                slice.GetComponent<ObjectHight>().enabled = false;
                SliceAnimation();
                isInTrash = true;
            }
        }

        /// <summary>
        /// Perview a animation when slice 
        /// </summary>
        void SliceAnimation()
        {
            // Plays three 0.5 s tweens in a row, 1.5 s in total: move to sliceToMove, turn to
            // sliceRotate's angles, then sink 0.2. The sink target is computed when the sequence
            // is built, from the slice's height before the move. So a slice starting at y 1.0 ends
            // at y 0.8, whatever sliceToMove's height.
            Sequence sequence = DOTween.Sequence();

            sequence.Append(slice.transform.DOMove(sliceToMove.position,0.5f)).
                Append(slice.transform.DORotate(sliceRotate.eulerAngles, 0.5f)).
                Append(slice.transform.DOMoveY(slice.transform.position.y - 0.2f, 0.5f))
                .OnComplete(() =>
                {
                    slice.SetActive(false);
                    StepsOrderTemplate.instance.SetStepCompleted(10);
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                });
        }
    }
}
