/*
 * Folds a filter paper while the mouse is held on it, but only once the Checker on the same object
 * reports IsCompleted. Pressing sets the paper's first blend shape fully on and swaps the normal
 * sugar model for the folded one. Releasing undoes both unless the RotateToEmpty on the same
 * object is mid-rotation. OnEndRotate later flattens only the blend shape.
 */
using UnityEngine;
using Template;

namespace Concentration
{
    public class DragFilterPaper : MonoBehaviour
    {
        public SkinnedMeshRenderer paper;
        public GameObject normalSuger;
        public GameObject foldedSuger;
        Checker toolCheck;
        public int stepIndex;
        private RotateToEmpty toEmpty;

        // Start is called before the first frame update
        void Start()
        {
            toolCheck = GetComponent<Checker>();
            toEmpty = GetComponent<RotateToEmpty>();
        }

        private void OnMouseDown()
        {
            
            if (toolCheck.IsCompleted)
            {
                paper.SetBlendShapeWeight(0, 100);
                normalSuger.SetActive(false);
                foldedSuger.SetActive(true);
            }
        }

        private void OnMouseUp()
        {
            
            // Skipping while rotating keeps the folded look during the pour.
            if (toolCheck.IsCompleted && !toEmpty.isRotateNow)
            {
                paper.SetBlendShapeWeight(0, 0);
                normalSuger.SetActive(true);
                foldedSuger.SetActive(false);
            }
        }

        public void OnEndRotate() {
            paper.SetBlendShapeWeight(0, 0);
        }
    }
}
