/*
 * Sends a slice to the trash. When this object meets one named container, the slice is locked
 * against dragging, rotation and height control. It is then tweened across and down to
 * sliceToMove, turned, and lowered to the height of sliceToMove1, and inTrashEvent is invoked.
 * isInTrash makes this happen only once and is the flag ExperimentManager counts.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace YeastGrowth_DORDEREN_16
{
    public class PutOnTash : MonoBehaviour
    {
        [SerializeField] private Transform sliceToMove;
        [SerializeField] private Transform sliceToMove1;
        [SerializeField] private Transform sliceRotate;
        [SerializeField] private GameObject slice;
        public bool isInTrash;
        private Template.RepostionObject repostion;
        private Vector3[] currentPath;

        public UnityEvent inTrashEvent;

        void Start()
        {
            repostion = GetComponent<Template.RepostionObject>();
            currentPath = new Vector3[sliceToMove.childCount];
        }

        private void OnTriggerEnter(Collider other)
        {
            // RemovePicked runs on any trigger entry, before the name check.
            Template.EventsManager.instance.RemovePicked();
            if (other.gameObject.name == "container" && !isInTrash)
            {
                slice.GetComponent<Collider>().enabled = false;
                slice.GetComponent<Template.DragGameObject>().blockDrag = true;
                slice.GetComponent<Template.RotateWhenDrag>().enabled = false;
                slice.GetComponent<Template.ObjectHight>().enabled = false;
                SliceAnimation();
                isInTrash = true;
            }
        }

        /// <summary>
        /// The context-menu entry lets the animation be run from the component's menu in the
        /// editor.
        /// </summary>
        [ContextMenu(" PlayAnimation")]
        private void SliceAnimation()
        {
            repostion.enabled = false;
            Sequence seq = DOTween.Sequence();
            // X and then Y are tweened in sequence, one second each, so the slice moves across
            // before it drops.
            seq.Append(slice.transform.DOMoveX(sliceToMove.transform.position.x, 1)).Append(slice.transform.DOMoveY(sliceToMove.transform.position.y, 1))
            .OnComplete(()=> {
                Template.EventsManager.instance.RemovePicked();
                slice.transform.DORotate(sliceRotate.localEulerAngles, 0.5f);
                slice.transform.DORotate(sliceToMove1.localEulerAngles, 0.5f);
                // The final drop and inTrashEvent start together, so listeners run before the
                // slice has landed.
                slice.transform.DOMoveY(sliceToMove1.transform.position.y, 1);
                inTrashEvent.Invoke();
            });
        }
    }
}
