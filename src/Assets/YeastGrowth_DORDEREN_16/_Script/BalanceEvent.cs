/*
 * Holds a flag that turns true when the scale's weightEvent fires and false when
 * WeightMaterialNotDone is called; DragMaterial reads it before folding the paper.
 */
using UnityEngine;

namespace YeastGrowth_DORDEREN_16
{
    public class BalanceEvent : MonoBehaviour
    {
        public CalculateWeight.ObjectsWeight objectsWeight;
        public bool isWeightCompleted;
        public void Start()
        {
            // Firings of weightEvent before Start runs are not seen.
            objectsWeight.weightEvent.AddListener(WeightMaterial);
        }

        public void WeightMaterial()
        {
            isWeightCompleted = true;
        }

        public void WeightMaterialNotDone()
        {
            isWeightCompleted = false;
        }

    }
}
