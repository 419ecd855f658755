/*
 * Folds and unfolds the sugar filter paper during its step. Pressing folds it, swaps to the folded
 * sugar model and zeroes its weight. Releasing unfolds it and restores 10.3 unless RotateToEmpty
 * is mid-rotation. OnEndRotate flattens the paper and clears the count. OnFixInBalance moves the
 * reposition target once.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace SoduimCopperExp
{
    public class DragFilterPaper : MonoBehaviour
    {
        public SkinnedMeshRenderer paper;
        public GameObject normalSuger, foldedSuger;
        public int stepIndex;

        private RotateToEmpty toEmpty;
        public CalculateWeight.ObjectsWeight weight;
        private RepostionObject repostionObject;
        public Transform updatePos;
        private bool oneShot;

        private void Start()
        {
            toEmpty = GetComponent<RotateToEmpty>();
            repostionObject = GetComponent<RepostionObject>();
        }

        /// <summary>
        /// oneShot makes only the first placement on the balance update the reposition target;
        /// later calls are ignored.
        /// </summary>
        public void OnFixInBalance()
        {
            if (oneShot == false)
            {
                repostionObject.SetInitPostion(updatePos);
                oneShot = true;
            }
        }

        private void OnMouseDown()
        {
            // Interaction happens only while the instruction index equals stepIndex.
            if(ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                repostionObject.enabled = true;
                // Blend-shape weight 100 shows the folded paper and 0 shows it flat.
                paper.SetBlendShapeWeight(0, 100);
                normalSuger.SetActive(false);
                foldedSuger.SetActive(true);
                weight.itemWeight = 0;
            }
        }

        private void OnMouseUp()
        {
            // Skipping the reset while emptying keeps the paper folded and weightless during the
            // rotation.
            if(ListInstructionsManager.instance.currentIndex == stepIndex && toEmpty.isRotateNow == false)
            {
                paper.SetBlendShapeWeight(0, 0);
                normalSuger.SetActive(true);
                foldedSuger.SetActive(false);
                // The weight reported while the flat paper holds sugar.
                weight.itemWeight = 10.3f;
            }
        }

        public void OnEndRotate()
        {
            paper.SetBlendShapeWeight(0, 0);

            weight.Count = 0;
        }
    }
}
