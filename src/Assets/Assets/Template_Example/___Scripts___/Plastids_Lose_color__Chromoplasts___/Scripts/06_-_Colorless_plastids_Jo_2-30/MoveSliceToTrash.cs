/*
 * Lets the user drop a slice into a container to finish a step. A click while instruction 11 is
 * current locks step switching. When this object's trigger meets a collider named containerName,
 * dragging, rotation, collision and clamping are turned off on the slice, and a DOTween sequence
 * moves, tilts and drops it. Half a second after the sequence ends, step switching is unlocked,
 * the instruction is completed, the robot shows a message and the slice is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using DG.Tweening;
using UnityEngine.Events;
using StudyOfPlantAnimal_JO_228;

namespace Colorless_plastids_Jo_230_FENSAVAN
{
    public class MoveSliceToTrash : MonoBehaviour
    {
        [SerializeField] private string containerName = "container";
        [SerializeField] private Transform sliceToMove;
        [SerializeField] private Transform sliceToMove1;
        [SerializeField] private Transform sliceEndValue;
        [SerializeField] private GameObject slice;

        private RepostionObject repostion;

        private Vector3 init;

        public UnityEvent inTrashEvent;

        private void Start()
        {
            repostion = GetComponent<RepostionObject>();
            init = slice.transform.rotation.eulerAngles;
        }
        private void OnMouseDown()
        {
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
            // Matches by exact GameObject name, so the container in the scene must carry exactly
            // containerName.
            if (other.gameObject.name == containerName)
            {
                if (EventsManager.instance)
                {
                    EventsManager.instance.RemovePicked();
                }
                slice.GetComponent<DragGameObject>().blockDrag = true;
                slice.GetComponent<RotateWhenDrag>().enabled = false;
                slice.GetComponent<Collider>().enabled = false;
                slice.GetComponent<ClampDragObjects>().enabled = false;
                SliceAnimation();
            }
        }

        [ContextMenu(" PlayAnimation")]
        private void SliceAnimation()
        {
            repostion.enabled = false;
            // Three 0.5 s steps run one after another: move to sliceToMove, rotate to
            // sliceToMove1's local Euler angles (DORotate applies them as a world rotation), then
            // move to sliceEndValue. That makes 1.5 s in total before GoNext waits another 0.5 s.
            Sequence MySequence = DOTween.Sequence();
            MySequence.Append(slice.transform.DOMove(sliceToMove.position, 0.5f));
            MySequence.Append(slice.transform.DORotate(sliceToMove1.localEulerAngles, 0.5f));
            MySequence.Append(slice.transform.DOMove(sliceEndValue.position, 0.5f));            
            MySequence.OnComplete(() =>
            {
                StartCoroutine(GoNext());
            });
        }

        private IEnumerator GoNext()
        {
            yield return new WaitForSeconds(0.5f);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
            slice.SetActive(false);
        }
    }
}
