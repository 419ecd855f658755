/*
 * Turns the leaf over once when clicked during the RepeatePrv step: it lifts 0.01 over 1 second,
 * rotates to (180, 90, 0) over 2 seconds, then lowers back and unblocks dragging of the brush.
 */
using UnityEngine;
using DG.Tweening;

namespace StomataLeaf {
    public class RotateLeaf : MonoBehaviour {
        [SerializeField]
        private GameObject leaf;
        [SerializeField]
        private GameObject brush;
        public bool rotateLeaf;

        float startPos;

        void Start()
        {
            startPos = leaf.transform.position.y;
        }

        private void OnMouseDown()
        {
            if (StepsOrderManager.instance.CheckTheCurrentStep(EventStepType.RepeatePrv)
                && !rotateLeaf)
            {
                DOTween.Sequence()
                .Append(leaf.transform.DOMoveY(startPos + 0.01f, 1))
                .Append(leaf.transform.DORotate(new Vector3(180f, 90f, 0), 2))
                .OnComplete(() => {
                    leaf.transform.DOMoveY(startPos, 1);
                    // Set only when the tween completes.
                    rotateLeaf = true;
                    brush.GetComponent<Template.BlockDragObjects>().UnBlockDarg();
                });
            }
        }
    }
}
