/*
 * Models the folded filter paper holding sugar on the balance. Pressing it during its instruction
 * step folds the paper blend shape, swaps in the folded sugar and sets the reported weight to
 * zero. Releasing it without pouring unfolds it and restores a weight of 5.1. When the
 * RotateToEmpty pour ends, the paper flattens, the balance count resets and isEmpty stops further
 * folding.
 */
using UnityEngine;
using Template;
using CalculateWeight;

namespace Gas
{
    public class DragFilterPaper : MonoBehaviour
    {
        public SkinnedMeshRenderer paper;
        public GameObject normalSuger , foldedSuger;
        public int stepIndex;
        RotateToEmpty toEmpty;
        public ObjectsWeight weight;
        RepostionObject repostionObject;
        public Transform updatePos;
        bool oneShot , isEmpty;

        private void Start()
        {
            toEmpty = GetComponent<RotateToEmpty>();
            repostionObject = GetComponent<RepostionObject>();
        }

        public void OnFixInBalance()
        {
            // oneShot makes only the first fix move the return position to updatePos; later fixes
            // keep it.
            if (!oneShot)
            {
                repostionObject.SetInitPostion(updatePos);
                oneShot = true;
            }
        }

        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex && !isEmpty)
            {
                repostionObject.enabled = true;
                paper.SetBlendShapeWeight(0, 100f);
                normalSuger.SetActive(false);
                foldedSuger.SetActive(true);
                weight.itemWeight = 0;
            }

        }
        private void OnMouseUp()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                // Skipped while pouring, so the folded state stays until OnEndRotate flattens the
                // paper.
                if (!toEmpty.isRotateNow && !isEmpty)
                {
                    paper.SetBlendShapeWeight(0, 0f);
                    normalSuger.SetActive(true);
                    foldedSuger.SetActive(false);
                    weight.itemWeight = 5.1f;
                }
            }
        }

        public void OnEndRotate() {
            paper.SetBlendShapeWeight(0, 0f);
            weight.Count = 0;
            isEmpty = true;
        }
    }
}
